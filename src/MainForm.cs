/*
 * The main window keeps its shared state in ProcessTopics. Opening a notebook clears the selected
 * row and the tree, then loads the XML into a table and a tree. Selecting a node looks up its row
 * and fills the editor and the file list. Saving copies the editor into that row and exports the
 * whole table to the last opened file. The update check asks the second source only when the first
 * finds no update, then reports from the settings.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using rennoRel.Properties;
using rennoRel.special;

namespace rennoRel
{
    /// <summary>
    /// The main window: the notebook tree, the editor for the selected entry and its attached files.
    /// </summary>
    class MainForm : Form
    {
        private readonly TreeView treeView = new TreeView { Dock = DockStyle.Left, Width = 250, HideSelection = false };
        private readonly RichTextBox richTextBox = new RichTextBox { Dock = DockStyle.Fill };
        private readonly ImageList imageList = new ImageList();
        private readonly ListView listView = new ListView { Dock = DockStyle.Bottom, Height = 120, View = View.List, ShowItemToolTips = true };
        private string notebookFile;

        public MainForm()
        {
            Text = "rennoRel";
            Width = 900;
            Height = 600;
            listView.SmallImageList = imageList;
            treeView.AfterSelect += (sender, e) => SelectEntry();
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Open...", null, (sender, e) => OpenNotebook());
            file.DropDownItems.Add("&Save", null, (sender, e) => SaveEntry());
            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add("Check for &updates", null, (sender, e) => CheckForUpdates());
            menu.Items.Add(file);
            menu.Items.Add(help);
            // Docking follows the reverse of this order, so the menu takes the top, the tree the
            // full left side beneath it, the list the bottom of what remains, and the editor fills
            // the rest.
            Controls.Add(richTextBox);
            Controls.Add(listView);
            Controls.Add(treeView);
            Controls.Add(menu);
            MainMenuStrip = menu;
            // This must be set before OpenNotebook runs, because OpenNotebook reaches the tree
            // only through ProcessTopics.
            ProcessTopics.TreeView = treeView;
        }

        private void OpenNotebook()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenNotebook(dialog.FileName);
                }
            }
        }

        internal void OpenNotebook(string filename)
        {
            // Clearing the row first makes SaveEntry refuse to save until a node of the new
            // notebook is selected.
            ProcessTopics.DataRow = null;
            ProcessTopics.TreeView.Nodes.Clear();
            ProcessTopics.DataTable = ProcessProfiles.LoadFromXml(ProcessTopics.TreeView, filename);
            notebookFile = filename;
        }

        private void SelectEntry()
        {
            ProcessTopics.DataRow = ProcessTopics.GetCurrentTreeNode(ProcessTopics.DataTable, ProcessTopics.TreeView);
            // LoadCurrentData adds one item per attached file, so the old items must be removed
            // first.
            listView.Items.Clear();
            ProcessTopics.LoadCurrentData(richTextBox, listView, imageList, ProcessTopics.DataRow);
        }

        internal void SaveEntry()
        {
            if (ProcessTopics.DataTable == null || ProcessTopics.DataRow == null)
            {
                MessageBox.Show(this, Resources.You_did_not_have_load_a_profile_file_or_not_selected_any_type_of_content_);
                return;
            }
            // The edit goes into the row before the export; exporting alone would write the old
            // text.
            ProcessTopics.SaveCurrentData(richTextBox, ProcessTopics.DataRow);
            ProcessProfiles.ExportToXml(ProcessTopics.DataTable, notebookFile);
        }

        private void CheckForUpdates()
        {
            UpdateApi updateApi = new UpdateApi();
            updateApi.CheckForUpdates();
            // The second source is asked only when the first has not set Update_Available.
            if (!Settings.Default.Update_Available)
            {
                updateApi.CheckForUpdates2();
            }
            string message = Settings.Default.Update_Available
                ? Resources.Update_VersionAvailable + Environment.NewLine
                    + Resources.Update_Your_version + " " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine
                    + Resources.Update_New_version + ": " + Settings.Default.Update_NewVersion
                : Resources.Update_VersionNotAvailable;
            MessageBox.Show(this, message, Resources.Update_Check);
        }
    }
}
