/*
 * Pairs a profile name, settable only within the assembly, with a public, untyped list of data
 * file entries that starts empty.
 */
using System.Collections;

namespace PrinoVex.Recovery.PST
{
    public class Profile 
    {
        string strProfileName;
        public ArrayList PSTFiles;

        public string ProfileName
        {
            get { return strProfileName; }
            internal set { strProfileName = value; }
        }

        public Profile()
        {
            PSTFiles = new ArrayList();
        }
    }
}
