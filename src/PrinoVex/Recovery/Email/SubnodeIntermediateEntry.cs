namespace PrinoVex.Recovery.Email
{
    /**
         * Entry in the intermediate subnode page.
         * Only used internally.
         */
    internal struct SubnodeIntermediateEntry
    {
        /// <summary>
        /// Entry of an intermediate subnode page; all fields are widened to long.
        /// </summary>
        internal long FileOffset;
        internal long Id;
        internal long DescID;
    }
}
