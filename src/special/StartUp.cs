/*
 * Makes sure the profile XML file named in the settings exists and uses the two-column "profiles"
 * layout from DefineProfiles. GenerateXmlFiles writes an empty table only when the file is
 * missing. UpdateXmlFiles reads an existing file into a new table of that layout and writes it
 * back to the same path.
 */
using System.Data;
using System.IO;
using rennoRel.Properties;

namespace rennoRel.special
{
    class StartUp
    {
        internal static void GenerateXmlFiles()
        {
            if (!File.Exists(Settings.Default.ProfileFile))
            {
                string filename = Settings.Default.ProfileFile;
                DataTable xds_profiles = DefineProfiles();
                xds_profiles.WriteXml(filename);
            }
        }
        
        internal static void UpdateXmlFiles()
        {
            if (File.Exists(Settings.Default.ProfileFile))
            {
                string filename = Settings.Default.ProfileFile;
                DataTable xds_profiles = DefineProfiles();
                // The existing rows are read into the new layout before the same file is
                // overwritten with them.
                xds_profiles.ReadXml(filename);
                xds_profiles.WriteXml(filename);
            }
        }

        internal static DataTable DefineProfiles()
        {
            DataTable xds_profiles = new DataTable("profiles")
            {
                Columns =
                    {
                        { "profile", typeof(string) },
                        { "directory",typeof(string)}
                    }
            };
            return xds_profiles;
        }
    }
}
