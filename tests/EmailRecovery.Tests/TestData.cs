using System;
using System.IO;
using Xunit;

// Forms draw through libgdiplus, which is not safe to drive from several test classes at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmailRecovery.Tests
{
    /// <summary>The sample .pst files of ../shared/testdata/, read in place.</summary>
    static class TestData
    {
        public static readonly string Dir = Find();

        static string Find()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "..", "shared", "testdata");
                if (File.Exists(Path.Combine(candidate, "mailing-list.pst")) && Directory.Exists(Path.Combine(d.FullName, "src")))
                    return Path.GetFullPath(candidate);
            }
            throw new DirectoryNotFoundException("../shared/testdata beside the project");
        }
    }
}
