/*
 * Plain value record of five 64-bit fields, with no behaviour of its own.
 */
namespace PrinoVex.Recovery.Email
{
    struct SubnodeLeafEntry
    {
        internal long FileOffset;
        internal long Id;
        internal long Unknown1;
        internal long DescID;
        internal long ListID;
    }
}
