/*
 * Tests a notebook written to a fresh temporary folder: how loading builds the tree, what a
 * selected entry shows, whether saved text survives a reload, and the same flow driven through
 * MainForm. Entries are matched by lfdnr, which the tree uses as node key and tag.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using rennoRel.special;
using Xunit;

namespace rennoRel.Tests
{
    public class NotebookTests
    {
        /// <summary>
        /// The rows are out of order, with details before their topic and the topic before its
        /// section, so loading cannot rely on order. Lost points at the missing topic 9 and Orphan
        /// at the missing section 7. The files list has an empty entry, a trailing comma and
        /// gone.odt, which is never created.
        /// </summary>
        private static string WriteNotebook()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "b.pdf"), "b");
            string notebook = Path.Combine(dir, "notebook.xml");
            File.WriteAllText(notebook, "<DocumentElement>"
                + "<metabook><lfdnr>5</lfdnr><type>details</type><name>Minutes</name><node>1</node><topic>3</topic><content>{\\rtf1 Minutes}</content></metabook>"
                + "<metabook><lfdnr>6</lfdnr><type>details</type><name>Lost</name><node>1</node><topic>9</topic></metabook>"
                + "<metabook><lfdnr>3</lfdnr><type>topics</type><name>Plans</name><node>1</node><content>{\\rtf1 Plans}</content>"
                + "<files>" + Path.Combine(dir, "a.txt") + ",," + Path.Combine(dir, "b.pdf") + "," + Path.Combine(dir, "gone.odt") + ",</files></metabook>"
                + "<metabook><lfdnr>4</lfdnr><type>topics</type><name>Orphan</name><node>7</node></metabook>"
                + "<metabook><lfdnr>1</lfdnr><type>nodes</type><name>Work</name><content>{\\rtf1 Work}</content></metabook>"
                + "</DocumentElement>");
            return notebook;
        }

        [Fact]
        public void LoadFromXmlNestsSectionsTopicsAndDetailsAndDropsOrphans()
        {
            TreeView treeView = new TreeView();
            ProcessProfiles.LoadFromXml(treeView, WriteNotebook());

            // Orphan and its missing section 7 do not appear, leaving Work as the only root.
            TreeNode section = Assert.Single(treeView.Nodes.Cast<TreeNode>());
            Assert.Equal("Work", section.Text);
            TreeNode topic = Assert.Single(section.Nodes.Cast<TreeNode>());
            Assert.Equal("Plans", topic.Text);
            Assert.Equal("3", topic.Tag);
            // Lost is dropped, so Plans has just Minutes beneath it.
            Assert.Equal("Minutes", Assert.Single(topic.Nodes.Cast<TreeNode>()).Text);
        }

        [Fact]
        public void SelectedEntryShowsItsTextAndOneItemPerAttachedFile()
        {
            TreeView treeView = new TreeView();
            DataTable table = ProcessProfiles.LoadFromXml(treeView, WriteNotebook());
            treeView.SelectedNode = treeView.Nodes.Find("3", true)[0];
            RichTextBox richTextBox = new RichTextBox();
            ListView listView = new ListView();
            ImageList imageList = new ImageList();

            DataRow row = ProcessTopics.LoadCurrentData(richTextBox, listView, imageList, ProcessTopics.GetCurrentTreeNode(table, treeView));

            Assert.Equal(3, row["lfdnr"]);
            // Trim is needed because the box's text may end with a newline.
            Assert.Equal("Plans", richTextBox.Text.Trim());
            // The two empty entries give no items; each named file shows as its file name, in list
            // order, including the missing one.
            Assert.Equal(new[] { "a.txt", "b.pdf", "gone.odt" }, listView.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(".pdf", listView.Items[1].ImageKey);
            // An ImageList resizes its images to its ImageSize, which is 16 by 16 unless changed,
            // and the icons are keyed by extension.
            Assert.Equal(16, imageList.Images[".pdf"].Width);
            // A file no longer on disk gets no icon from the shell and keeps the default one.
            Assert.True(imageList.Images.ContainsKey(".odt"));
        }

        [Fact]
        public void SavedEntryTextComesBackWhenTheNotebookIsLoadedAgain()
        {
            string notebook = WriteNotebook();
            DataTable table = ProcessProfiles.LoadFromXml(new TreeView(), notebook);
            DataRow row = table.Select("lfdnr=5")[0];
            RichTextBox richTextBox = new RichTextBox { Text = "Changed minutes" };

            ProcessTopics.SaveCurrentData(richTextBox, row);
            ProcessProfiles.ExportToXml(table, notebook);

            TreeView treeView = new TreeView();
            DataRow reloaded = ProcessProfiles.LoadFromXml(treeView, notebook).Select("lfdnr=5")[0];
            // The stored content is read back as RTF, so this checks that the save wrote RTF
            // carrying the new text.
            richTextBox = new RichTextBox { Rtf = reloaded["content"].ToString() };
            Assert.Equal("Changed minutes", richTextBox.Text.Trim());
            // The saved notebook must still load into a tree that contains the edited entry.
            Assert.NotNull(treeView.Nodes.Find("5", true).SingleOrDefault());
        }

        [Fact]
        public void MainWindowOpensSelectsAndSavesTheEntry()
        {
            string notebook = WriteNotebook();
            using (MainForm form = new MainForm())
            {
                // OpenNotebook is called directly so that no file dialog is shown.
                form.OpenNotebook(notebook);
                // Mono raises AfterSelect only once the tree has a handle; the window stays hidden.
                Assert.NotEqual(System.IntPtr.Zero, ProcessTopics.TreeView.Handle);
                // Setting SelectedNode raises AfterSelect, which runs SelectEntry and fills the
                // form's editor and list.
                ProcessTopics.TreeView.SelectedNode = ProcessTopics.TreeView.Nodes.Find("3", true)[0];
                RichTextBox richTextBox = form.Controls.OfType<RichTextBox>().Single();
                Assert.Equal("Plans", richTextBox.Text.Trim());
                Assert.Equal(3, form.Controls.OfType<ListView>().Single().Items.Count);

                richTextBox.Text = "New plans";
                form.SaveEntry();
            }
            // The notebook is reloaded from disk to prove that SaveEntry exported to the opened
            // file.
            DataRow row = ProcessProfiles.LoadFromXml(new TreeView(), notebook).Select("lfdnr=3")[0];
            Assert.Equal("New plans", new RichTextBox { Rtf = row["content"].ToString() }.Text.Trim());
        }
    }
}
