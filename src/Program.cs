/*
 * Prepares the XML files through StartUp before any window opens, then runs MainForm on the
 * single-threaded apartment that Windows Forms needs.
 */
using System;
using System.Windows.Forms;
using rennoRel.special;

namespace rennoRel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            StartUp.GenerateXmlFiles();
            StartUp.UpdateXmlFiles();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
