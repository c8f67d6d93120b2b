/*
 * Moves data between the DataRow behind the selected tree entry and the editing controls.
 * GetCurrentTreeNode finds the row whose lfdnr equals the selected node's Tag. LoadCurrentData
 * shows that row's RTF content and lists its attached files with icons from the shell.
 * SaveCurrentData writes the edited RTF back into the row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using rennoRel.FileHandling;
using System.Runtime.InteropServices;

namespace rennoRel.special
{
    static class ProcessTopics
    {
        internal static DataRow DataRow;
        internal static DataTable DataTable;
        internal static TreeView TreeView;

        /// <summary>
        /// A null row leaves every control unchanged and is returned as null. List items are
        /// appended; this method does not clear the list view first.
        /// </summary>
        internal static DataRow LoadCurrentData(RichTextBox richTextBox, ListView listView, ImageList imagelist, DataRow dataRow)
        {
            if (dataRow != null)
            {
                richTextBox.Rtf = dataRow["content"].ToString();
                if (dataRow["files"].ToString() != "")
                {
                    string fs = dataRow["files"].ToString();
                    // The files column holds a comma-separated list of paths, and empty pieces are
                    // skipped. For example, "a.txt,b.pdf," gives two items.
                    foreach (string s in fs.Split(','))
                    {
                        if (s != "")
                        {
                            FileInfo fileInfo = new FileInfo(s);
                            // This default stays when the shell returns no icon handle.
                            Icon icon = SystemIcons.WinLogo;
                            ListViewItem lvItem = new ListViewItem(fileInfo.Name, 1);
                            // Icons are cached under the file extension as the key. The shell is
                            // asked once per extension, and every file with that extension shows
                            // the first icon stored.
                            if (!imagelist.Images.ContainsKey(fileInfo.Extension))
                            {
                                Shfileinfo shfileinfo = new Shfileinfo();
                                // Flags 257 request the small icon (0x100 icon plus 0x1 small
                                // size). A file no longer on disk gets no icon and keeps the default.
                                Win32.SHGetFileInfo(fileInfo.FullName, 0, ref shfileinfo, (uint)Marshal.SizeOf(shfileinfo), 257u);
                                if (shfileinfo.hIcon != IntPtr.Zero)
                                {
                                    icon = Icon.FromHandle(shfileinfo.hIcon);
                                }
                                imagelist.Images.Add(fileInfo.Extension, icon);
                                // The image list keeps its own copy, so the shell's icon is freed.
                                Win32.DestroyIcon(shfileinfo.hIcon);
                            }
                            // Setting ImageKey overrides the image index 1 given in the
                            // constructor.
                            lvItem.ImageKey = fileInfo.Extension;
                            lvItem.ToolTipText = fileInfo.FullName;
                            listView.Items.Add(lvItem);
                        }
                    }
                }
            }
            return dataRow;
        }

        internal static DataRow SaveCurrentData(RichTextBox richTextBox, DataRow dataRow)
        {
            dataRow["content"] = richTextBox.Rtf;
            return dataRow;
        }

        /// <summary>
        /// Returns null when nothing is selected, when the selected node has empty text, or when no
        /// row matches.
        /// </summary>
        internal static DataRow GetCurrentTreeNode(DataTable dataTable, TreeView treeView)
        {
            TreeNode node = treeView.SelectedNode;
            DataRow dataRow = null;
            if (node != null && node.Text != "")
            {
                // Tag holds the lfdnr string set when the tree was built, so the filter reads, for
                // example, "lfdnr=7". If several rows match, the last one is kept.
                foreach (DataRow dtRow in dataTable.Select("lfdnr=" + node.Tag))
                {
                    dataRow = dtRow;
                }
            }
            return dataRow;
        }
    }
}
