/*
 * Shows the rows of a DataTable as a tree and can regroup them by columns described in a second
 * TreeView. Setting DataSource raises ChangeDataSource, whose handler rebuilds a flat view: one
 * node per row, labelled by the first column, with the other columns as children. SetGroupNodes
 * stores the grouping tree and builds grouped nodes through CreateGroupFor, which also adds value
 * nodes to that grouping tree and links them back to their data. TreeNodeEx nodes with a sum
 * column are drawn in the DrawNode handler. All searches match node text exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace libCore.Forms.TreeViewEx
{
    /// <summary>
    /// Tree view which shows the rows of a data table, optionally grouped by columns.
    /// </summary>
    public class TreeViewExtend : TreeView
    {
        #region [-- Events --]

        public event EventHandler ChangeDataSource;

        #endregion


        #region [-- Properties --]

        public string NullComment
        {
            get { return nullComment; }
            set { nullComment = value; }
        }

        public DataTable DataSource
        {
            get { return _dt; }
            set
            {
                _dt = value;
                // The constructor subscribes OnChangeDataSource, so every assignment, including
                // null, clears the nodes and redraws the table flat, ignoring any grouping set
                // earlier.
                if (ChangeDataSource != null)
                {
                    ChangeDataSource(this, null);
                }
            }
        }

        #endregion


        #region [-- Private members --]

        private string nullComment;
        private TreeView _groups = null;
        private DataTable _dt = null;

        #endregion


        #region [-- Ctor --]

        public TreeViewExtend()
        {
            // WinForms raises DrawNode only when DrawMode is an owner-draw mode; the handler
            // decides per node whether default drawing is used.
            ChangeDataSource += new EventHandler(OnChangeDataSource);
            DrawNode += new DrawTreeNodeEventHandler(OnDrawNode);
        }

        #endregion


        #region [-- Public methods --]

        /// <summary>
        /// Finds a node by its path of texts separated with '/' or '\'.
        /// </summary>
        /// <param name="xPath">Path of the node</param>
        /// <returns>Found node or null</returns>
        public TreeNode SelectSingleNode(string xPath)
        {
            TreeNode found = null;
            if (xPath.Trim().Length == 0) return found;

            // Empty segments are dropped, so "/A//B/" and "A\B" both mean A then B. A is looked up
            // among the root nodes and B among A's children, taking the first node with equal text
            // at each level. Any step without a match returns null.
            string[] parts = xPath.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return found;

            TreeNodeCollection current = Nodes;
            foreach (string part in parts)
            {
                found = GetNode(part, current);
                if (found == null) return null;
                current = found.Nodes;
            }
            return found;
        }

        /// <summary>
        /// Searches the roots in order. When checkChild is true, each node's subtree is searched
        /// depth-first before the next sibling; when false, only the root level is checked.
        /// </summary>
        public TreeNode FindNode(string node, bool checkChild)
        {
            return GetNodeFromString(Nodes, node, checkChild);
        }

        /// <summary>
        /// Nodes at any level whose label is text (SearchLabel).
        /// </summary>
        public TreeNode[] FindNodes(string text, TreeNodeSearchMode mode)
        {
            List<TreeNode> found = new List<TreeNode>();
            // Only the SearchLabel flag is acted on; a mode without it returns an empty array.
            // Matches are collected depth-first, parent before children.
            if ((mode & TreeNodeSearchMode.SearchLabel) == TreeNodeSearchMode.SearchLabel)
                CollectNodes(Nodes, text, found);
            return found.ToArray();
        }

        public void SetGroupNodes(TreeView group)
        {
            // Grouping is built only here, so the table must already be set. A later DataSource
            // assignment replaces the grouped view with a flat one.
            _groups = group;
            RegroupData();
        }

        #endregion


        #region [-- Protected methods --]

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        #endregion


        #region [-- Private methods --]

        private void CollectNodes(TreeNodeCollection nodes, string text, List<TreeNode> found)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text) found.Add(node);
                CollectNodes(node.Nodes, text, found);
            }
        }

        private TreeNode GetNode(string text, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text) return node;
            }
            return null;
        }

        private void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node is TreeNodeEx)
            {
                TreeNodeEx node = (TreeNodeEx)e.Node;
                // Nodes without a sum column are left to default drawing. Nodes with one have
                // ExtendText drawn in place of Text.
                if (string.IsNullOrEmpty(node.SetSumColumn))
                {
                    e.DrawDefault = true;
                }
                else
                {
                    if (node.NodeType == TreeNodeEx.TreeNodeType.Catalogue)
                    {
                        using (SolidBrush brush = new SolidBrush(node.ForeColor))
                            e.Graphics.DrawString(node.ExtendText, this.Font, brush, e.Bounds.Location);
                    }
                    else
                    {
                        Color textColor = Color.Black;
                        // For a selected non-catalogue node, a highlight box as wide as the
                        // measured text is filled, and the text switches from black to white.
                        if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
                        {
                            textColor = Color.White;
                            SizeF textSize = e.Graphics.MeasureString(node.ExtendText, this.Font);
                            using (SolidBrush brush = new SolidBrush(Color.FromArgb(51, 153, 255)))
                                e.Graphics.FillRectangle(brush,
                                    new Rectangle(e.Bounds.Location, new Size((int)textSize.Width, e.Bounds.Height)));
                        }
                        using (SolidBrush brush = new SolidBrush(textColor))
                            e.Graphics.DrawString(node.ExtendText, this.Font, brush, e.Bounds.Location);
                    }
                }
            }
            else
            {
                // Plain nodes (the "DANE" roots and the row nodes) are drawn as usual.
                e.DrawDefault = true;
            }
        }

        private TreeNode GetNodeFromString(TreeNodeCollection treeNodeCollection, string node, bool checkChild)
        {
            foreach (TreeNode tNode in treeNodeCollection)
            {
                if (tNode.Text == node) return tNode;
                if (checkChild)
                {
                    TreeNode childNode = GetNodeFromString(tNode.Nodes, node, checkChild);
                    if (childNode != null) return childNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing until a table is set. With grouping columns, each root of the grouping tree
        /// gets its own "DANE" root node and is grouped over a copy of the table. Without them, the
        /// rows are drawn flat.
        /// </summary>
        private void RegroupData()
        {
            if (_dt == null) return;
            Nodes.Clear();
            DataTable dtCopy = _dt.Copy();
            if (_groups != null && _groups.Nodes.Count > 0)
            {
                foreach (TreeNode groupNode in _groups.Nodes)
                {
                    CreateGroupFor(groupNode, dtCopy, "", Nodes.Add("DANE"));
                }
            }
            else
            {
                DrawDataTable(_dt);
            }
        }

        /// <summary>
        /// The node argument is a grouping-tree node whose text names a column of dt, and drawNode
        /// is where group nodes are added. The xPath argument is carried through the recursion but
        /// not read. The method first makes sure node has one child per distinct value of that
        /// column. Then, for each value, it builds a table of that value's rows and either recurses
        /// into the value's child definitions or draws the rows.
        /// </summary>
        private void CreateGroupFor(TreeNode node, DataTable dt, string xPath, TreeNode drawNode)
        {
            // Gives the distinct values of the column in first-seen order, each taken from its
            // group's first row. A City column holding Warsaw, Krakow, Warsaw gives Warsaw,
            // Krakow.
            IEnumerable<object> groupValues = dt.Rows.Cast<DataRow>()
                .GroupBy(r => r[node.Text])
                .Select(grp => grp.ToArray()[0][node.Text]);
            string[] values = groupValues.Select(v => v.ToString()).ToArray();

            foreach (string value in values)
            {
                // Adds a Field node per new value to the grouping tree itself, so that tree grows
                // with the values found, and existing value nodes are reused on the next regroup.
                if (!IsTreeNodeExists(value, node))
                {
                    TreeNodeEx valueNode = new TreeNodeEx(value, 2, 2) { NodeType = TreeNodeEx.TreeNodeType.Field };
                    node.Nodes.Add(valueNode);
                }
            }

            foreach (string value in values)
            {
                // Clone copies the schema only. Rows are matched by the string form of the value,
                // so each value table holds exactly the rows of that group.
                DataTable groupTable = dt.Clone();
                groupTable.TableName = value;
                IEnumerable<DataRow> groupRows = dt.Rows.Cast<DataRow>().Where(r => r[node.Text].ToString() == value);
                foreach (DataRow row in groupRows.ToArray())
                {
                    groupTable.Rows.Add(row.ItemArray);
                }

                // The value node was added by the first loop. Child nodes under it are further
                // grouping columns for this value.
                TreeNode definitionNode = GetNodeFromNode(node, value);
                if (definitionNode.Nodes.Count > 0)
                {
                    foreach (TreeNode childDefinition in definitionNode.Nodes)
                    {
                        // The label puts the column first: column City and value Warsaw give
                        // "City: Warsaw". One group node is added for each child definition, and
                        // each one groups the same rows by that child's column.
                        TreeNodeEx groupNode = new TreeNodeEx(string.Format("{1}: {0}", value, node.Text)) { NodeType = TreeNodeEx.TreeNodeType.Group };
                        groupNode.ForeColor = Color.Blue;
                        groupNode.DataTable = groupTable;
                        drawNode.Nodes.Add(groupNode);

                        // The value node in the grouping tree is linked to its table and to the
                        // group node that shows it. With several child definitions, the last one
                        // wins.
                        TreeNodeEx sourceNode = node.Nodes.Cast<TreeNode>().Where(n => n.Text == value).FirstOrDefault() as TreeNodeEx;
                        if (sourceNode != null)
                        {
                            sourceNode.DataTable = groupTable;
                            sourceNode.PreviewNode = groupNode;
                        }
                        CreateGroupFor(childDefinition, groupTable, xPath + "/" + childDefinition.Text, groupNode);
                    }
                }
                else
                {
                    TreeNodeEx groupNode = new TreeNodeEx(string.Format("{1}: {0}", value, node.Text)) { NodeType = TreeNodeEx.TreeNodeType.Group };
                    groupNode.DataTable = groupTable;
                    groupNode.ForeColor = Color.Blue;
                    drawNode.Nodes.Add(groupNode);
                    // At the last grouping level, the rows are drawn under the group node.
                    DrawDataTable(groupTable, groupNode);

                    IEnumerable<TreeNode> matchingNodes = node.Nodes.Cast<TreeNode>().Where(n => n.Text == value);
                    if (matchingNodes != null)
                    {
                        TreeNode[] matchingArray = matchingNodes.ToArray();
                        if (matchingArray.Length > 0 && matchingArray[0] is TreeNodeEx)
                        {
                            ((TreeNodeEx)matchingArray[0]).DataTable = groupTable;
                            ((TreeNodeEx)matchingArray[0]).PreviewNode = groupNode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each row becomes a plain node labelled "Column: value" from its first column, with the
        /// remaining columns as its children. A table with no columns adds nothing.
        /// </summary>
        private void DrawDataTable(DataTable table, TreeNode parentNode)
        {
            if (table == null) return;
            TreeNode rowNode = null;
            foreach (DataRow row in table.Rows)
            {
                rowNode = null;
                foreach (DataColumn column in table.Columns)
                {
                    if (rowNode == null)
                        rowNode = parentNode.Nodes.Add(string.Format("{0}: {1}", column.ColumnName, row[column]));
                    else
                        rowNode.Nodes.Add(string.Format("{0}: {1}", column.ColumnName, row[column]));
                }
            }
        }

        private TreeNode GetNodeFromNode(TreeNode node, string s)
        {
            foreach (TreeNode tNode in node.Nodes)
            {
                if (tNode.Text == s) return tNode;
            }
            return null;
        }

        private bool IsTreeNodeExists(string name, TreeNode parent)
        {
            foreach (TreeNode tNode in parent.Nodes)
            {
                if (tNode.Text == name) return true;
            }
            return false;
        }

        private void OnChangeDataSource(object sender, EventArgs e)
        {
            Nodes.Clear();
            if (_dt == null) return;
            DrawDataTable(_dt);
        }

        /// <summary>
        /// Same layout as the other overload, but at the root level and with TreeNodeEx nodes. Each
        /// node is marked read-only or editable from its column's ReadOnly flag.
        /// </summary>
        private void DrawDataTable(DataTable table)
        {
            if (table == null) return;
            TreeNode rowNode = null;
            foreach (DataRow row in table.Rows)
            {
                rowNode = null;
                foreach (DataColumn column in table.Columns)
                {
                    if (rowNode == null)
                    {
                        TreeNodeEx firstNode = new TreeNodeEx(string.Format("{0}: {1}", column.ColumnName, row[column]))
                        {
                            Behavior = column.ReadOnly ? TreeNodeEx.TreeNodeBehavior.ReadOnly : TreeNodeEx.TreeNodeBehavior.Editable
                        };
                        rowNode = firstNode;
                        Nodes.Add(firstNode);
                    }
                    else
                    {
                        rowNode.Nodes.Add(new TreeNodeEx(string.Format("{0}: {1}", column.ColumnName, row[column]))
                        {
                            Behavior = column.ReadOnly ? TreeNodeEx.TreeNodeBehavior.ReadOnly : TreeNodeEx.TreeNodeBehavior.Editable
                        });
                    }
                }
            }
        }

        #endregion
    }
}
