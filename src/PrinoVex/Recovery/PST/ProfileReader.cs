using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Collections;
using log4net;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Reads mail profiles from the current user's registry and collects the data file paths that
    /// still exist on disk.
    /// </summary>
    public class ProfileReader
    {
        //used for logging
        static readonly ILog m_objLogFile =
           log4net.LogManager.GetLogger("EmailRecoveryPSTUI");
        /// <summary>
        /// Registry value name shared by the profile scan and PSTFileName; it holds a path as
        /// UTF-16 bytes.
        /// </summary>
        private const string m_strPSTPathKey = "001f6700";

        private static string m_strRegisteryPath = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
        private static string m_strProfile = "DefaultProfile";


        RegistryKey key;
        string f_strDefaultProfileName;
        private string P_Type;

        /// <summary>
        /// reads the registry profile info.
        /// </summary>
        /// <returns></returns> returns the profile info.
        public Profile[] ReadRegisteryForOutlookProfiles()
        {
            // Stays null when no profile yields a file, so callers must handle null rather than an
            // empty array.
            Profile[] objProfiles = null;
            ArrayList objArrayList = new ArrayList();
            Profile objProfile = null;

            // Any failure here, such as a missing Profiles key making key null, is logged and the
            // method returns null.
            try
            {
                //opens the registeries
                key = Registry.CurrentUser.OpenSubKey(m_strRegisteryPath);

                //gets the subkey Names means profile name.if u open outlook/tools/email account/view or change  it will shows all profiles
                string[] ProfileName = key.GetSubKeyNames();

                if (ProfileName != null)
                {
                    foreach (string strProfileName in ProfileName)
                    {
                        // A failing profile is logged and skipped so the remaining profiles are
                        // still read.
                        try
                        {
                            objProfile = GetProfiles(strProfileName);
                            if (objProfile != null)
                            {
                                objArrayList.Add(objProfile);
                            }

                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("Looping");
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                            //try other profiles..            
                        }
                    }
                }
                if (objArrayList.Count > 0)
                {
                    // ToArray with the element type is needed because ArrayList otherwise returns
                    // object[], which cannot be cast to Profile[].
                    objProfiles = (Profile[])objArrayList.ToArray(typeof(Profile));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return objProfiles;

        }
        //-gets the profile. variable name must beginn with m_strRegisteryPath 
        private Profile GetProfiles(string p_strProfileName)
        {

            // Created lazily on the first service key that has the path value, so a profile with
            // no such value returns null.
            Profile objProfile = null;
            try
            {
                string strProfile = m_strRegisteryPath + @"\" + p_strProfileName;

                RegistryKey key = Registry.CurrentUser.OpenSubKey(strProfile);
                foreach (string strMessageServiceName in key.GetSubKeyNames())
                {
                    try
                    {
                        RegistryKey mesgServicekey = key.OpenSubKey(strMessageServiceName);

                        //as of now we found all pst are stored in 001f6700 which is a PstPathUnicode key
                        if (mesgServicekey != null)
                        {
                            ///gets all values for the registrry 
                            string[] strRegistryValueNames = mesgServicekey.GetValueNames();
                            // Only service subkeys carrying the path value are read; other
                            // services of the profile are ignored.
                            if (strRegistryValueNames != null && strRegistryValueNames.Contains(m_strPSTPathKey))
                            {
                                Console.WriteLine("found");
                                // The cast throws if the value is not binary; the per-service
                                // catch then skips only that service.
                                byte[] bytePstPath = (byte[])mesgServicekey.GetValue(m_strPSTPathKey);

                                if (objProfile == null && bytePstPath != null)
                                {
                                    objProfile = new Profile();
                                    objProfile.ProfileName = p_strProfileName;
                                }


                                if (bytePstPath != null)
                                {
                                    string strPSTPath = "";

                                    try
                                    {
                                        // The value is UTF-16 with a trailing terminator, so
                                        // decoding leaves null characters that are stripped next.
                                        strPSTPath = new UnicodeEncoding().GetString(bytePstPath);
                                        strPSTPath = strPSTPath.Replace("\0", "");
                                    }
                                    catch (Exception ex)
                                    {
                                        m_objLogFile.Fatal(ex.Message);
                                        m_objLogFile.Fatal(ex.StackTrace);
                                    }
                                    //only load existing files otherwise recovery will take a lot of time and will print unlimiting exceptions
                                    if (strPSTPath != "" && File.Exists(strPSTPath))
                                    {
                                        // Duplicate paths found under several services are all
                                        // added; nothing removes repeats.
                                        objProfile.PSTFiles.Add(strPSTPath);
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal("Outer Loop");
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);                       
                    }
                }
            }//try ends
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                
            }
            return objProfile;
        }

        /// <summary>
        /// To Get the PST Files for a particular Profile
        /// </summary>
        /// <param name="profileName">String version of the profile name</param>
        /// <returns>String/String[] version of the PST File Location</returns>
        private string GetPSTsForProfile(object profileName)
        {
            
            m_objLogFile.Debug("IN GetPSTsForProfile() ");
            RegistryKey key = null;
            string filepath = null;
            try
            {
                //create string for the path of each profile based in info from registry
                //"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Outlook\9207f3e0a3b11019908b08002b2a56c2"

                string regPath = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Windows Messaging Subsystem\\Profiles";
                // The subkey of the profile whose value lists the identifiers of its service
                // entries.
                string SUBKEY = "9207f3e0a3b11019908b08002b2a56c2";
                string SUBKEYNAME = "01023d0e";
                 
                m_objLogFile.Debug("profiel name:" + profileName);
                // OpenSubKey returns null when the profile or subkey is absent; the resulting
                // exception is caught and null is returned.
                key = Registry.CurrentUser.OpenSubKey(regPath + "\\" + profileName + "\\" + SUBKEY);
                
                //there will be a set of subfolders for each profile with different array of numbers for names.
                //there will be one folder  with a name that leads to the PST file itself
                object objKeyValue = key.GetValue(SUBKEYNAME, 0);
 
                string strString = "";
                string subkeyValue = "";
                
                //turn the part in the registry into an array
                byte[] pbyte = objKeyValue as byte[];

                //begin loop folder to try and figure out which directory is the PST file itself
                //starts at 0 always increases by 1.
                for (int i = 0; i < pbyte.Length; i++)
                {
                    // Format "X" gives no leading zero, so single digits are padded to keep each
                    // byte at two characters, e.g. 0x0A becomes "0A".
                    strString = pbyte[i].ToString("X");
                    //if single digit add zero otherwise just add nummber 
                    if (strString.Length == 1)
                    {
                        try
                        {
                            strString = System.Convert.ToString(int.Parse("0") + strString);
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }

                    subkeyValue += strString;

                    //if there are 32 characters and thier is PST Guild match.
                    if (subkeyValue.Length == 32)
                    {
                        // The first identifier that passes IsAPST wins; later ones are never
                        // examined.
                        if ((bool)IsAPST(regPath + "\\" + profileName + "\\" + subkeyValue))
                        {
                            // The located value names another subkey, whose path value is read as
                            // the file name.
                            filepath = PSTFileName(regPath + "\\" + profileName + "\\" + PSTlocation(regPath + "\\" + profileName + "\\" + subkeyValue));
                            return filepath;
                        }
                        // Reset so the next 16 bytes build a fresh identifier.
                        subkeyValue = "";
                    }
 
                }//end for loop per folder

                m_objLogFile.Debug("f_strFilePath" + filepath);

            }//end try block
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            m_objLogFile.Debug("f_strFilePath" + filepath);
            m_objLogFile.Debug("OUT GetPSTsForProfile() ");
            return filepath;
        }

        /// <summary>
        /// To Validate the given PST Guid to be genuine or not
        /// </summary>
        /// <param name="PSTGuid">String version of the PST Guid</param>
        /// <returns></returns>
        private object IsAPST(object PSTGuid)
        {
            m_objLogFile.Debug("IN IsAPST() ");
            // Stays false when the key or value is missing, because the exception is caught.
            object b_isPST = false;
            RegistryKey key = null;
            string SUBKEYNAME = "00033009";

            try
            {
                key = Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                object objKeyValue = key.GetValue(SUBKEYNAME, 0);
                byte[] pbyte = objKeyValue as byte[];
                short sum = 0;
                //create a hex representation of byte numbers for entire folder.
                for (int i = 0; i < pbyte.Length; i++)
                {
                    string s = pbyte[i].ToString("X");
                    // Hex digits are appended as text and reparsed as a short, so a byte with a
                    // letter digit or a result over 32767 throws and gives false.
                    sum = short.Parse(sum + s);
                }
                //sum should equal 20000 in the case of //header of pst or header for folders not sure.
                if (sum == 20000)
                {
                    b_isPST = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);

            }
            m_objLogFile.Debug("OUT IsAPST() ");
            return b_isPST;
        }

        /// <summary>
        /// To get the PST Location
        /// </summary>
        /// <param name="PSTGuid">String version of the PST Guid</param>
        /// <returns>String version Location</returns>
        public object PSTlocation(object PSTGuid)
        {
            m_objLogFile.Debug("IN PSTlocation() ");
            // Returns an empty string on success with no bytes, but null if opening the key fails
            // before the first assignment.
            object strPSTLocation = null;
            try
            {
                strPSTLocation = "";
                RegistryKey key = null;
                string SUBKEYNAME = "01023d00";
                key = Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                object objKeyValue = key.GetValue(SUBKEYNAME, 0);
                byte[] pbyte = objKeyValue as byte[];
                int i = 0;
                for (i = 0; i < pbyte.Length; i++)
                {
                    // Bytes are turned into two hex characters each in order, forming the subkey
                    // name used by the caller.
                    string s = pbyte[i].ToString("X");
                    if (s.Length == 1)
                    {
                        try
                        {
                            s = int.Parse("0") + s;
                            strPSTLocation = strPSTLocation + s;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                    else
                    {
                        strPSTLocation = strPSTLocation + s;
                    }
                }
                m_objLogFile.Debug("OUT PSTlocation() ");
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return strPSTLocation;
        }

        /// <summary>
        /// To Get the PST File Name
        /// </summary>
        /// <param name="PSTGuid">String version of the PST GUId</param>
        /// <returns>PST File Name</returns>
        private string PSTFileName(object PSTGuid)
        {
            m_objLogFile.Debug("IN PSTFileName() ");
            string strString = "";
            string SUBKEYNAME = m_strPSTPathKey;//"001f6700";

            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                object objKeyValue = key.GetValue(SUBKEYNAME, 0);
                // A binary value is decoded as UTF-16, as in GetProfiles. Any other value is
                // enumerated element by element, and zero elements are dropped.
                if (objKeyValue is byte[])
                    strString = new UnicodeEncoding().GetString((byte[])objKeyValue).Replace("\0", "");
                else
                foreach (object objNum in (IEnumerable)objKeyValue)
                {
                    if (System.Convert.ToInt32(objNum) > 0)
                    {
                        strString = strString + System.Convert.ToChar(objNum);
                    }
                }
                // The built string is returned whether or not the file exists; only the debug
                // logging differs.
                if (File.Exists(strString))
                {
                    m_objLogFile.Debug("strString:" + strString);
                    return strString;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            m_objLogFile.Debug("strString:" + strString);
            m_objLogFile.Debug("OUT PSTFileName() ");
            return strString;
        }
    }
}
