/*
 * Tests ProfileReader against the current user's registry. Each test deletes the whole profiles
 * key, writes only the values it needs, and reads the profiles back. One service value holds the
 * sample store's full path as null-terminated UTF-16 bytes, and another holds a path to a file
 * that does not exist. Only the existing file is expected in the result. The Registry collection
 * keeps these tests from running alongside others that touch the same keys.
 */
using System.IO;
using Microsoft.Win32;
using PrinoVex.Recovery.PST;
using Xunit;

namespace EmailRecovery.Tests
{
    [Collection("Registry")]
    public class ProfileReaderTests
    {
        const string ProfilesKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";

        [Fact]
        public void ListsThePstFilesThatAProfileNames()
        {
            string pst = Path.GetFullPath(Path.Combine(TestData.Dir, "mailing-list.pst"));
            Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            try
            {
                using (RegistryKey service = Registry.CurrentUser.CreateSubKey(ProfilesKey + @"\Outlook\0a0d020000000000c000000000000046"))
                    service.SetValue("001f6700", System.Text.Encoding.Unicode.GetBytes(pst + "\0"), RegistryValueKind.Binary);
                using (RegistryKey other = Registry.CurrentUser.CreateSubKey(ProfilesKey + @"\Outlook\13dbb0c8aa05101a9bb000aa002fc45a"))
                    other.SetValue("001f6700", System.Text.Encoding.Unicode.GetBytes("/nowhere/gone.pst\0"), RegistryValueKind.Binary);

                Profile[] profiles = new ProfileReader().ReadRegisteryForOutlookProfiles();

                Assert.Single(profiles);
                Assert.Equal(new object[] { pst }, profiles[0].PSTFiles.ToArray());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            }
        }

        [Fact]
        public void AnswersNullWhenNoProfileNamesAFile()
        {
            // With the key gone no profile exists, and the reader answers null rather than an
            // empty array.
            Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            Assert.Null(new ProfileReader().ReadRegisteryForOutlookProfiles());
        }
    }
}
