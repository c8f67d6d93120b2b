/*
 * Serves update pages as local file URIs so that UpdateApi reads them without a server, and checks
 * which versions count as newer for the HTML page and for the plain version file.
 */
using System;
using System.IO;
using rennoRel.Properties;
using rennoRel.special;
using Xunit;

namespace rennoRel.Tests
{
    public class UpdateApiTests
    {
        private static string WritePage(string text)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(file, text);
            return new Uri(file).AbsoluteUri;
        }

        private static bool CheckPage(string version)
        {
            Settings.Default["Update_Url"] = WritePage("<p><span><strong>Current version:</strong> " + version + " </span></p>");
            // Inverting the flag before each check means a value left over from an earlier case
            // cannot satisfy the assertion.
            Settings.Default.Update_Available = !Settings.Default.Update_Available;
            new UpdateApi().CheckForUpdates();
            return Settings.Default.Update_Available;
        }

        // The assembly's version is 1.0.0.0.
        [Theory]
        [InlineData("1.0.0.1", true)]
        [InlineData("1.1.0.0", true)]
        [InlineData("2.0.0.0", true)]
        [InlineData("1.0.0.0", false)]
        [InlineData("0.9.9.9", false)]
        [InlineData("1.0", false)]
        public void UpdatePageVersionIsComparedWithTheAssemblys(string version, bool available)
        {
            Assert.Equal(available, CheckPage(version));
            if (available)
            {
                Assert.Equal(version, Settings.Default.Update_NewVersion);
            }
        }

        [Fact]
        public void PlainVersionFileIsComparedAndAMissingPageMeansNoUpdate()
        {
            // The trailing newline is expected to be ignored, since the stored version is compared
            // without it.
            Settings.Default["Update_Url2"] = WritePage("1.0.1.0\n");
            Settings.Default.Update_Available = false;
            new UpdateApi().CheckForUpdates2();
            Assert.True(Settings.Default.Update_Available);
            Assert.Equal("1.0.1.0", Settings.Default.Update_NewVersion);

            // This points at a file that does not exist; the previous check set the flag to true,
            // and the test expects the failed fetch to clear it.
            Settings.Default["Update_Url2"] = WritePage("") + "-missing";
            new UpdateApi().CheckForUpdates2();
            Assert.False(Settings.Default.Update_Available);
        }
    }
}
