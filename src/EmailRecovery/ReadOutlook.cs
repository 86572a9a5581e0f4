/*
 * Finds the path of an Outlook data file for the current user's default mail profile by walking
 * the Windows Messaging Subsystem profile keys under HKEY_CURRENT_USER. The constructor reads the
 * default profile name once, and ReadRegistery then calls GetPSTsForProfile. That method splits a
 * binary value into 16-byte subkey names and asks IsAPST about each one. For the first match it
 * follows PSTlocation to another subkey, whose path value PSTFileName turns into text. Failures
 * are logged and surface as a null or empty result rather than an exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace EmailRecovery
{
    public class ReadOutlook
    {
        static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger
                                                           ("EmailRecoveryPSTUI");

        RegistryKey key;
        string f_strDefaultProfileName;
        /// <summary>
        /// These two are static yet assigned by every constructor, so all instances share the same
        /// values.
        /// </summary>
        static string m_strRegisteryPath;
        static string m_strProfile;
        string P_Type;

        /// <summary>
        /// If the profiles key is absent, the stored name is left null. When DefaultProfile is
        /// missing, the stored name becomes "0" rather than
        /// null.
        /// </summary>
        public ReadOutlook()
        {
            m_strRegisteryPath = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Windows Messaging Subsystem\\Profiles";
            m_strProfile = "DefaultProfile";
            key = Registry.CurrentUser.OpenSubKey(m_strRegisteryPath);
            f_strDefaultProfileName = key == null ? null : key.GetValue(m_strProfile, 0).ToString();
        }

        /// <summary>
        /// Returns null when no profile name was read or when the lookup throws; otherwise it
        /// returns whatever GetPSTsForProfile found, which may itself be null.
        /// </summary>
        public string ReadRegistery()
        {
            string strPSTFileName = null;
            try
            {
                if(!string.IsNullOrEmpty(f_strDefaultProfileName))
                {
                    strPSTFileName = GetPSTsForProfile(f_strDefaultProfileName);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return strPSTFileName;
        }
        /// <summary>
        /// Builds an uppercase hex string byte by byte, and each time it reaches 32 characters (16
        /// bytes) treats it as a subkey name under the profile. The first subkey IsAPST accepts
        /// ends the scan; otherwise the buffer is cleared and the next 16 bytes are tried. Returns
        /// null if nothing matches or if the profile subkey or value is absent, because the
        /// resulting exception is caught here.
        /// </summary>
        private string GetPSTsForProfile(Object profileName)
        {
            RegistryKey regKeys=null;
            string strPSTFileName = null;
            try
            {
                
                string regProfile = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Windows Messaging Subsystem\\Profiles";
                //get guid for a pst
                var guid = "9207f3e0a3b11019908b08002b2a56c2";
                var keyToRead = "01023d0e";
                regKeys = Registry.CurrentUser.OpenSubKey((regProfile + @"\" + profileName + @"\" + guid));
                // A missing value yields the default 0, which the byte[] cast turns into null, so
                // reading Length below throws and the catch returns null.
                var value = regKeys.GetValue(keyToRead, 0);
                var normal = "";
                var outArray = "";
                var outputvalue = value as byte[];
                for (int i = 0; i < outputvalue.Length; i++)
                {
                    var format = outputvalue[i].ToString("X");
                    // Pads one-digit hex to two digits: byte 0x0A formats as "A" and becomes "0A",
                    // since int 0 concatenated with a string gives "0".
                    if (format.Length == 1)
                        normal = Convert.ToString(int.Parse("0") + format);
                    else
                        normal = format;
                    outArray = (outArray + normal);
                    if (outArray.Length == 32)
                    {
                        if ((bool)IsAPST((regProfile + @"\" + profileName + @"\" + outArray)))
                        {
                            // PSTlocation returns another hex string naming a sibling subkey under
                            // the profile, and PSTFileName reads the path from that subkey.
                            strPSTFileName = PSTFileName((regProfile + @"\" + profileName + @"\" + PSTlocation(regProfile + @"\" + profileName + @"\" + outArray)));
                            break;
                        }
                        else
                            outArray = "";
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return strPSTFileName;
        }

        /// <summary>
        /// Returns a boxed true only if the value's bytes, read as below, reach exactly 20000; a
        /// missing key or value, or a parse failure, leaves false.
        /// </summary>
        private Object IsAPST(Object PSTGuid)
        {
            
            Object isPST = false;
            RegistryKey regKeys = null;
            string p_IsAPST="00033009";
            try
            {
                regKeys = Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                var value = regKeys.GetValue(p_IsAPST, 0);
                var outputvalue = value as byte[];
                short isPSTValue = 0;
                for (int i = 0; i < outputvalue.Length; i++)
                {
                    var format = outputvalue[i].ToString("X");
                    // The short is turned into text, the new hex digits are appended, and the
                    // result is parsed as decimal: bytes 0x20,0x00,0x00,0x00 give 20, 200, 2000,
                    // 20000. A byte whose hex form contains a letter, or a total above 32767,
                    // makes Parse throw.
                    isPSTValue = short.Parse(isPSTValue + format);
                }
                if (isPSTValue == 20000)
                {
                    isPST = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return isPST;
        }

        /// <summary>
        /// This method has no catch, so a missing key or value throws to the caller. Each byte
        /// becomes two uppercase hex digits, so 16 bytes yield a 32-character subkey name.
        /// </summary>
        public Object PSTlocation(Object PSTGuid)
        {
            Object normal = "";
            RegistryKey regKeys = null;
            string strPSTLocation="01023d00";
            regKeys = Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
            var value = regKeys.GetValue(strPSTLocation, 0);
            var outputvalue = value as byte[];
            for (int i = 0; i < outputvalue.Length; i++)
            {
                var format = outputvalue[i].ToString("X");
                if (format.Length == 1)
                    normal = normal + "0" + format;
                else
                    normal = normal + format;
            }
            return normal;
        }

        /// <summary>
        /// Builds the path by decoding byte storage as wide characters, or else by keeping each
        /// nonzero element as a character. The built string is returned whether or not the file
        /// exists.
        /// </summary>
        private string PSTFileName(Object PSTGuid)
        {
            string strPSTFile="";
            string strPSTLocation = "001f6700";
            RegistryKey regKeys = null;
            try
            {

                regKeys = Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                var value = regKeys.GetValue(strPSTLocation, 0);
                // A binary value is decoded as UTF-16 text with embedded nulls removed; any other
                // value type goes to the loop below.
                var bytes = value as byte[];
                if (bytes != null)
                    strPSTFile = System.Text.Encoding.Unicode.GetString(bytes).Replace("\0", "");
                else
                foreach (var val in (System.Collections.IEnumerable)value)
                {
                    // Keeps each element as a character only if its numeric value is positive. A
                    // value that is not enumerable, such as the default 0, throws
                    // InvalidCastException, and an empty string is returned.
                    if (Convert.ToInt32(val) > 0)
                        strPSTFile = strPSTFile + Convert.ToChar(val);
                }
                if (File.Exists(strPSTFile))
                {
                    return strPSTFile;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return strPSTFile;
        }
    }
}
