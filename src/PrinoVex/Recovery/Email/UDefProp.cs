using System;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Name and value pair; both fields start as null in a default struct.
    /// </summary>
    public struct UDefProp
    {
        /**
         * Name of the user defined property.
         */
        public String name;

        /**
         * Value of the user defined property.
         */
        public String value;
    }
}
