/*
 * Decides whether a newer release exists and records the result in the user settings. Each method
 * downloads text, takes a four-part dotted version from it, and compares it field by field with
 * the running assembly's version. If the remote version is higher, Update_NewVersion and
 * Update_Available are set; otherwise the flag is cleared, and the settings are saved either way.
 * CheckForUpdates cuts the version out of an HTML page, while CheckForUpdates2 treats the whole
 * response as the version.
 */
using System;
using System.Net;
using System.Reflection;
using rennoRel.Properties;

namespace rennoRel.special
{
    class UpdateApi
    {
        internal  void CheckForUpdates()
        {
            try
            {
                WebClient webClient = new WebClient();
                String htmlstring = webClient.DownloadString(Settings.Default.Update_Url);
                // If the page lacks this marker, Update_Available keeps its previous value, but
                // the settings are still saved below.
                if (htmlstring.Contains("<span><strong>Current version:"))
                {
                    htmlstring = htmlstring.Substring(htmlstring.IndexOf("<span><strong>Current version:</strong>")
                        + "<span><strong>Current version:</strong>".Length,
                        htmlstring.IndexOf("</span>", htmlstring.IndexOf("<span><strong>Current version:</strong>"))
                        - htmlstring.IndexOf("<span><strong>Current version:</strong>")
                        - "<span><strong>Current version:</strong>".Length);
                    string currentversion1 = htmlstring.Trim();
                    // A version with fewer than four parts throws here or on the next lines, and
                    // the catch then clears the flag. Parts after the fourth are ignored.
                    string[] currentversion_parts1 = currentversion1.Split('.');
                    string currentversion_major1 = currentversion_parts1[0];
                    string currentversion_minor1 = currentversion_parts1[1];
                    string currentversion_build1 = currentversion_parts1[2];
                    string currentversion_release1 = currentversion_parts1[3];
                    string aktuelleversion1 = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    string[] aktuelleversion_parts1 = aktuelleversion1.Split('.');
                    string aktuelleversion_major1 = aktuelleversion_parts1[0];
                    string aktuelleversion_minor1 = aktuelleversion_parts1[1];
                    string aktuelleversion_build1 = aktuelleversion_parts1[2];
                    string aktuelleversion_release1 = aktuelleversion_parts1[3];
                    if (Int32.Parse(currentversion_major1) > Int32.Parse(aktuelleversion_major1))
                    {
                        Settings.Default.Update_NewVersion = currentversion1;
                        Settings.Default.Update_Available = true;
                    }
                    else if (Int32.Parse(currentversion_major1) == Int32.Parse(aktuelleversion_major1)
                        && Int32.Parse(currentversion_minor1) > Int32.Parse(aktuelleversion_minor1))
                    {
                        Settings.Default.Update_NewVersion = currentversion1;
                        Settings.Default.Update_Available = true;
                    }
                    else if (Int32.Parse(currentversion_major1) == Int32.Parse(aktuelleversion_major1)
                        && Int32.Parse(currentversion_minor1) == Int32.Parse(aktuelleversion_minor1)
                        && Int32.Parse(currentversion_build1) > Int32.Parse(aktuelleversion_build1))
                    {
                        Settings.Default.Update_NewVersion = currentversion1;
                        Settings.Default.Update_Available = true;
                    }
                    else if (Int32.Parse(currentversion_major1) == Int32.Parse(aktuelleversion_major1)
                        && Int32.Parse(currentversion_minor1) == Int32.Parse(aktuelleversion_minor1)
                        && Int32.Parse(currentversion_build1) == Int32.Parse(aktuelleversion_build1)
                        && Int32.Parse(currentversion_release1) > Int32.Parse(aktuelleversion_release1))
                    {
                        Settings.Default.Update_NewVersion = currentversion1;
                        Settings.Default.Update_Available = true;
                    }
                    else
                    {
                        // An equal or older remote version clears the flag and leaves
                        // Update_NewVersion as it was.
                        Settings.Default.Update_Available = false;
                    }
                }
            }
            catch (Exception)
            {
                // Download failures, a non-numeric field or a missing part all end here with no
                // update reported.
                Settings.Default.Update_Available = false;
            }
            // Saving here runs on every path, including after an exception.
            Settings.Default.Save();
        }

        internal void CheckForUpdates2()
        {
            try
            {
                WebClient webClient2 = new WebClient();
                String htmlstring2 = webClient2.DownloadString(Settings.Default.Update_Url2);
                string currentversion2 = htmlstring2.Trim();
                string[] currentversion_parts2 = currentversion2.Split('.');
                string currentversion_major2 = currentversion_parts2[0];
                string currentversion_minor2 = currentversion_parts2[1];
                string currentversion_build2 = currentversion_parts2[2];
                string currentversion_release2 = currentversion_parts2[3];
                string aktuelleversion2 = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string[] aktuelleversion_parts2 = aktuelleversion2.Split('.');
                string aktuelleversion_major2 = aktuelleversion_parts2[0];
                string aktuelleversion_minor2 = aktuelleversion_parts2[1];
                string aktuelleversion_build2 = aktuelleversion_parts2[2];
                string aktuelleversion_release2 = aktuelleversion_parts2[3];

                // Uses the same field-by-field cascade as CheckForUpdates, with the same result
                // for equal or older versions.
                if (Int32.Parse(currentversion_major2) > Int32.Parse(aktuelleversion_major2))
                {
                    Settings.Default.Update_NewVersion = currentversion2;
                    Settings.Default.Update_Available = true;
                }
                else if (Int32.Parse(currentversion_major2) == Int32.Parse(aktuelleversion_major2)
                    && Int32.Parse(currentversion_minor2) > Int32.Parse(aktuelleversion_minor2))
                {
                    Settings.Default.Update_NewVersion = currentversion2;
                    Settings.Default.Update_Available = true;
                }
                else if (Int32.Parse(currentversion_major2) == Int32.Parse(aktuelleversion_major2)
                    && Int32.Parse(currentversion_minor2) == Int32.Parse(aktuelleversion_minor2)
                    && Int32.Parse(currentversion_build2) > Int32.Parse(aktuelleversion_build2))
                {
                    Settings.Default.Update_NewVersion = currentversion2;
                    Settings.Default.Update_Available = true;
                }
                else if (Int32.Parse(currentversion_major2) == Int32.Parse(aktuelleversion_major2)
                    && Int32.Parse(currentversion_minor2) == Int32.Parse(aktuelleversion_minor2)
                    && Int32.Parse(currentversion_build2) == Int32.Parse(aktuelleversion_build2)
                    && Int32.Parse(currentversion_release2) > Int32.Parse(aktuelleversion_release2))
                {
                    Settings.Default.Update_NewVersion = currentversion2;
                    Settings.Default.Update_Available = true;
                }
                else
                {
                    Settings.Default.Update_Available = false;
                }
            }
            catch (Exception)
            {
                Settings.Default.Update_Available = false;
            }
            // As in CheckForUpdates, the result is saved on every path.
            Settings.Default.Save();
        }
    }
}
