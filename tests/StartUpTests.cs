/*
 * Checks that GenerateXmlFiles creates a missing profile list but leaves an existing one alone,
 * and that UpdateXmlFiles rewrites it to the profile schema, dropping the unknown color column and
 * keeping the known values. Parallel runs are off because the tests change the shared
 * Settings.Default.
 */
using System.Data;
using System.IO;
using rennoRel.Properties;
using rennoRel.special;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace rennoRel.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void StartUpCreatesAMissingProfileListAndRewritesAnExistingOneToTheSchema()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The indexer overrides ProfileFile, which has no setter.
            Settings.Default["ProfileFile"] = file;

            StartUp.GenerateXmlFiles();
            Assert.True(File.Exists(file));

            File.WriteAllText(file, "<DocumentElement><profiles><profile>Work</profile><directory>/w</directory><color>red</color></profiles></DocumentElement>");
            StartUp.GenerateXmlFiles();
            Assert.Contains("<color>", File.ReadAllText(file));

            StartUp.UpdateXmlFiles();
            Assert.DoesNotContain("color", File.ReadAllText(file));
            DataTable profiles = StartUp.DefineProfiles();
            profiles.ReadXml(file);
            Assert.Equal("Work", profiles.Rows[0]["profile"]);
            Assert.Equal("/w", profiles.Rows[0]["directory"]);
        }
    }
}
