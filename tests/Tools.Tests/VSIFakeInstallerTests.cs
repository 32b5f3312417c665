using System.IO;
using System.Linq;
using Xunit;

namespace Tools.Tests
{
    public class VSIFakeInstallerTests
    {
        [Fact]
        public void CountdownInstallsTheFakeFilesAndFinishExitsWithZero()
        {
            string appdata = Programs.NewFolder();
            try
            {
                // The files must land under the appdata folder given here, not the user's own.
                var run = Programs.Run("VSIFakeInstaller.exe", "", 120, "appdata", appdata);

                Assert.Equal(0, run.Code);
                var files = new DirectoryInfo(Path.Combine(appdata, "VSI", "FakeVSI")).GetFiles();
                // Exact sizes: 10 << 20 is 10,485,760 bytes, 100 << 10 is 102,400.
                Assert.Equal(10, files.Count(f => f.Name.StartsWith("VSIFake_10MB_") && f.Extension == ".exe" && f.Length == 10 << 20));
                Assert.Equal(50, files.Count(f => f.Name.StartsWith("VSIFake_1MB_") && f.Extension == ".dll" && f.Length == 1 << 20));
                Assert.Equal(100, files.Count(f => f.Name.StartsWith("VSIFake_100K_") && f.Extension == ".vsi" && f.Length == 100 << 10));
                Assert.Equal(200, files.Count(f => f.Name.StartsWith("VSIFake_4K_") && f.Extension == ".ini" && f.Length == 4 << 10));
                // 10 + 50 + 100 + 200 = 360, so no other file may be there.
                Assert.Equal(360, files.Length);
            }
            finally { Directory.Delete(appdata, true); }
        }
    }
}
