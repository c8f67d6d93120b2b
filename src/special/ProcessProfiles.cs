/*
 * Reads a table of rows from an XML file and turns it into a three-level tree in a TreeView. Rows
 * of type 'nodes' become root entries, 'topics' go under the root whose Name equals their "node"
 * value, and 'details' go under the matching topic inside that root. The three passes in
 * LoadFromXml must run in this order, because each level finds its parent among nodes that are
 * already in the tree. The loaded table is returned so the caller can edit it and write it back
 * with ExportToXml.
 */
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace rennoRel.special
{
    static class ProcessProfiles
    {
        internal static DataTable LoadFromXml(TreeView treeView, string filename)
        {
            DataTable mbFile = CreateProfileFile.DefineMetabook();
            // The table's columns come from DefineMetabook, so the rows read here carry the type,
            // name, lfdnr, node and topic columns used below.
            mbFile.ReadXml(filename);
            foreach (DataRow dw_node in mbFile.Select("type='nodes'"))
            {
                AddTreeNode(dw_node, treeView, true, false);
            }
            foreach (DataRow dw_topic in mbFile.Select("type='topics'"))
            {
                AddTreeNode(dw_topic, treeView, false, false);
            }
            foreach (DataRow dw_detail in mbFile.Select("type='details'"))
            {
                AddTreeNode(dw_detail, treeView, false, true);
            }
            return mbFile;
        }

        /// <summary>
        /// The flags choose the level: isnode alone adds a root, neither flag adds a topic, and
        /// isdetail alone adds a detail. If both flags are true nothing is added, and a null row is
        /// ignored. Name and Tag both hold the row's lfdnr, so later Find calls and row lookups can
        /// match nodes by that key.
        /// </summary>
        private static void AddTreeNode(DataRow dataRow, TreeView treeView, bool isnode, bool isdetail)
        {
            if (dataRow != null)
            {
                if (isnode && !isdetail)
                {
                    TreeNode node = new TreeNode(dataRow["name"].ToString())
                    {
                        Name = dataRow["lfdnr"].ToString(),
                        Text = dataRow["name"].ToString(),
                        Tag = dataRow["lfdnr"].ToString()
                    };
                    treeView.Nodes.Add(node);
                }
                if (!isnode && !isdetail)
                {
                    TreeNode newsubnode = new TreeNode(dataRow["name"].ToString())
                    {
                        Tag = dataRow["lfdnr"].ToString(),
                        Text = dataRow["name"].ToString(),
                        Name = dataRow["lfdnr"].ToString()
                    };
                    // Find with false searches only the root level, so a topic whose "node" value
                    // matches no root is not shown.
                    foreach (TreeNode foundnode in treeView.Nodes.Find(dataRow["node"].ToString(), false))
                    {
                        foundnode.Nodes.Add(newsubnode);
                    }
                }
                if (!isnode)
                {
                    if (isdetail)
                    {
                        TreeNode newsubnode = new TreeNode(dataRow["name"].ToString())
                        {
                            Tag = dataRow["lfdnr"].ToString(),
                            Text = dataRow["name"].ToString(),
                            Name = dataRow["lfdnr"].ToString()
                        };
                        foreach (TreeNode foundnode in treeView.Nodes.Find(dataRow["node"].ToString(), false))
                        {
                            // Example: a detail with node "1" and topic "5" goes under the topic
                            // named "5" among the direct children of root "1".
                            foreach (TreeNode foundsubnode in foundnode.Nodes.Find(dataRow["topic"].ToString(), false))
                            {
                                foundsubnode.Nodes.Add(newsubnode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The whole table is written, with rows of all three types.
        /// </summary>
        public static void ExportToXml(DataTable dataTable, string filename)
        {
            dataTable.WriteXml(filename);
        }
    }
}
