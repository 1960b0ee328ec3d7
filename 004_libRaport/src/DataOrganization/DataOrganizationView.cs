/*
 * Hosts a drag-and-drop organization tree (a TreeViewExtend) whose context menu offers summing,
 * removing a group and copying a group to sibling branches. A right click decides which menu items
 * are enabled from the selected node's type, the current view type and the optional OrgToParent
 * DataSet. Removing or copying changes the tree directly and then raises RemovedNodeFromCollection
 * or NeedRecreateData so the owner can rebuild its data. A shared translation object is subscribed
 * in each constructor and unsubscribed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using libRaport.DataOrganisation;
using libCore.Forms;
using libCore.Forms.TreeViewEx;
using libCore.Settings;

namespace libRaport.DataOrganization
{
    using libCore;

    public class DataOrganizationView : UserControl
    {
        /// <summary>
        /// Source of the "planit/DANE" table whose column names fill the sum submenu; while null,
        /// the sum item stays disabled.
        /// </summary>
        private System.Data.DataSet orgToParent;
        /// <summary>
        /// Kept so Dispose can detach the handler, since the subscribed event holds a delegate to
        /// this control.
        /// </summary>
        private DataOrgTranslation tran;

        #region Events

        /// <summary>
        /// Metoda ustawia kolumnę sumowaną dla węzła przypisanego do wybranej pozycji menu.
        /// </summary>
        /// <param name="obj">Element pobrany obiekt</param>
        /// <param name="e"></param>
        private void SumColumnForSingleGroup(object obj, EventArgs e)
        {
            // Only the submenu items built in OnMouseClick are ToolStripItemEx objects, and they
            // carry the target node in ExtendData.
            if (!(obj is ToolStripItemEx)) return;
            ToolStripItemEx resultItem = (ToolStripItemEx) obj;
            if (resultItem.ExtendData is TreeNodeEx)
            {
                TreeNodeEx tnx = (TreeNodeEx) resultItem.ExtendData;
                // The item text is a column name from "planit/DANE", so the node's sum column
                // becomes that name; Invalidate repaints the owner-drawn tree.
                tnx.SetSumColumn = resultItem.Text;
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaching here stops the translation object from calling back into a disposed
            // control.
            if (disposing && tran != null)
                tran.EndChangeTranslation -= new EventHandler(OnEndChangeTranslation);
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Only remove and assign get click handlers here; the sum item's entries are built on each
        /// right click, each with its own handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.previewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assiagnToOtherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orgData = new libCore.Forms.TreeViewEx.TreeViewExtend();
            this.currentAvaibleValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.previewContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewContextMenu
            // 
            this.previewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sumToolStripMenuItem,
            this.toolStripMenuItem1,
            this.currentAvaibleValuesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.removeGroupToolStripMenuItem,
            this.assiagnToOtherToolStripMenuItem});
            this.previewContextMenu.Name = "previewContextMenu";
            this.previewContextMenu.Size = new System.Drawing.Size(200, 126);
            // 
            // sumToolStripMenuItem
            // 
            this.sumToolStripMenuItem.Enabled = false;
            this.sumToolStripMenuItem.Name = "sumToolStripMenuItem";
            this.sumToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.sumToolStripMenuItem.Text = "Sumuj";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(196, 6);
            // 
            // removeGroupToolStripMenuItem
            // 
            this.removeGroupToolStripMenuItem.Enabled = false;
            this.removeGroupToolStripMenuItem.Name = "removeGroupToolStripMenuItem";
            this.removeGroupToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.removeGroupToolStripMenuItem.Text = "Usuń grupę";
            this.removeGroupToolStripMenuItem.Click += new System.EventHandler(this.removeGroupToolStripMenuItem_Click);
            // 
            // assiagnToOtherToolStripMenuItem
            // 
            this.assiagnToOtherToolStripMenuItem.Name = "assiagnToOtherToolStripMenuItem";
            this.assiagnToOtherToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.assiagnToOtherToolStripMenuItem.Text = "Przypisz do pozostałych";
            this.assiagnToOtherToolStripMenuItem.Click += new System.EventHandler(this.assiagnToOtherToolStripMenuItem_Click);
            // 
            // orgData
            // 
            this.orgData.AllowDrop = true;
            this.orgData.ContextMenuStrip = this.previewContextMenu;
            this.orgData.DataSource = null;
            this.orgData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orgData.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.orgData.Location = new System.Drawing.Point(0, 0);
            this.orgData.Name = "orgData";
            this.orgData.NullComment = null;
            this.orgData.Size = new System.Drawing.Size(150, 150);
            this.orgData.TabIndex = 0;
            // 
            // currentAvaibleValuesToolStripMenuItem
            // 
            this.currentAvaibleValuesToolStripMenuItem.Name = "currentAvaibleValuesToolStripMenuItem";
            this.currentAvaibleValuesToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.currentAvaibleValuesToolStripMenuItem.Text = "Aktualne wartości";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(196, 6);
            // 
            // DataOrganizationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.orgData);
            this.Name = "DataOrganizationView";
            this.previewContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private TreeNode _extendView;
        private TreeNode _simpleView;
        TreeViewExtend orgData;
        private ContextMenuStrip previewContextMenu;
        private ToolStripMenuItem removeGroupToolStripMenuItem;
        private ToolStripMenuItem sumToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem assiagnToOtherToolStripMenuItem;
        private ToolStripMenuItem currentAvaibleValuesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;

        /// <summary>
        /// Raised after removal, with the detached node as sender.
        /// </summary>
        public event EventHandler RemovedNodeFromCollection;
        /// <summary>
        /// Raised by the assign action with the selected node as sender, even when no copy was
        /// made.
        /// </summary>
        public event EventHandler NeedRecreateData;

        /// <summary>
        /// Exposes the "Aktualne wartości" item so callers can fill or handle it; this control
        /// never sets its state.
        /// </summary>
        public ToolStripMenuItem AvaibleValues
        {
            get { return currentAvaibleValuesToolStripMenuItem; }
            set { currentAvaibleValuesToolStripMenuItem = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Read on right click: only Extend enables the assign-to-others item.
        /// </summary>
        private DataOrganizationViewType _viewType;
        public libCore.Forms.TreeViewEx.TreeViewExtend Data
        {
            get { return orgData; }
            set { orgData = value; }
        }

        public TreeNode ExtendView
        {
            get { return _extendView; }
            set { _extendView = value; }
        }

        public TreeNode SimpleView
        {
            get { return _simpleView; }
            set { _simpleView = value; }
        }

        public DataOrganizationViewType ViewType
        {
            get { return _viewType; }
            set { _viewType = value; }
        }

        /// <summary>
        /// Read at every right click, so a DataSet set later applies from the next right click on.
        /// </summary>
        public System.Data.DataSet OrgToParent
        {
            get { return orgToParent; }
            set { orgToParent = value; }
        }

        /// <summary>
        /// Metoda ustawia do odpowiedniego widoku
        /// </summary>
        /// <param name="dataOrganizationViewType">Typ widoku</param>
        public void SetView(DataOrganizationViewType dataOrganizationViewType)
        {
            // Same effect as the ViewType setter; it only matters for the next menu setup.
            _viewType = dataOrganizationViewType;
        }

        
        /// <summary>
        /// Metoda usuwająca wybraną całą gałąź
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Data.SelectedNode == null) return;
            TreeNode removedNode = Data.SelectedNode;
            // Remove detaches the node with its whole subtree; the node object itself is still
            // handed to the event below.
            removedNode.Remove();
            if (RemovedNodeFromCollection != null) RemovedNodeFromCollection(removedNode, EventArgs.Empty);
        }

        public DataOrganizationView()
        {
            InitializeComponent();
            orgData.NullComment = "Przeciągnij i upuść wybraną kategorię...";
            this.orgData.MouseClick += new MouseEventHandler(OnMouseClick);
            // Hard cast: an entry of another type throws InvalidCastException, and a null entry
            // fails at the subscription on the next line.
            tran = (DataOrgTranslation)ProgramSettings.Translation["DataOrg"];
            tran.EndChangeTranslation += new EventHandler(OnEndChangeTranslation);
        }

        public DataOrganizationView(DataSet org)
        {
            // Stored before InitializeComponent; otherwise this constructor matches the
            // parameterless one.
            this.orgToParent = org;            
            InitializeComponent();
            orgData.NullComment = "Przeciągnij i upuść wybraną kategorię...";
            this.orgData.MouseClick += new MouseEventHandler(OnMouseClick);
            tran = (DataOrgTranslation)ProgramSettings.Translation["DataOrg"];
            tran.EndChangeTranslation += new EventHandler(OnEndChangeTranslation);
        }

        /// <summary>
        /// Zmienia tłumaczenie wszystkich elementów komponentu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEndChangeTranslation(object sender, EventArgs e)
        {
            // Only these two items are retranslated; the others keep their designer texts.
            sumToolStripMenuItem.Text = tran.DOT_DOV_SUMITEM;
            removeGroupToolStripMenuItem.Text = tran.DOT_DOV_DELETEGROUP;
        }

        /// <summary>
        /// Ustawia wyświetlane pozycje w zależności od zaznaczonego elementu w drzewie komponentu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnMouseClick(object sender, MouseEventArgs e)
        {
            // Menu states change only on right clicks; other buttons leave them as they were.
            if (e.Button == MouseButtons.Right)
            {
                // Removal is allowed only for Group nodes; for example, a selected Field node
                // leaves it disabled.
                bool disableRemove = true;

                // włączanie usuwania dla danej grupy
                if (Data.SelectedNode != null && Data.SelectedNode is TreeNodeEx && 
                  ((TreeNodeEx)Data.SelectedNode).NodeType == TreeNodeEx.TreeNodeType.Group)
                {
                    removeGroupToolStripMenuItem.Enabled = true;
                    disableRemove = false;
                }
                if (disableRemove) removeGroupToolStripMenuItem.Enabled = false;

                // Assigning needs a Group node and the Extend view; in the simple view it stays
                // disabled even for groups.
                bool disableAssign = true;

                // włączanie opcji assign to next dla rozbudowanych magierów
                if (Data.SelectedNode != null && Data.SelectedNode is TreeNodeEx &&
                  ((TreeNodeEx)Data.SelectedNode).NodeType == TreeNodeEx.TreeNodeType.Group && _viewType == DataOrganizationViewType.Extend)
                {
                    removeGroupToolStripMenuItem.Enabled = true;
                    disableAssign = false;
                }
                assiagnToOtherToolStripMenuItem.Enabled = !disableAssign;



                // do sumowania
                bool disableSum = true;
                // Cleared on every right click so the submenu shows only columns for the current
                // selection instead of piling up entries.
                sumToolStripMenuItem.DropDownItems.Clear();
                // The sum submenu is filled only for value (Field) nodes, and only when the DataSet has a
                // "planit/DANE" table. Otherwise it stays empty and disabled.
                if (this.orgToParent!=null && this.orgToParent.Tables["planit/DANE"] != null && 
                  Data.SelectedNode is TreeNodeEx &&
                  ((TreeNodeEx)Data.SelectedNode).NodeType == TreeNodeEx.TreeNodeType.Field)
                {
                    sumToolStripMenuItem.DropDownItems.Clear();
                    // For a table with columns "A" and "B", two entries are built; each keeps the
                    // node selected at this click, so picking "B" later sets that node's sum
                    // column to "B".
                    string[] columnNames = this.orgToParent.Tables["planit/DANE"].Columns.Cast<DataColumn>().Select(i => i.ColumnName).ToArray();
                    foreach (string s in columnNames)
                        sumToolStripMenuItem.DropDownItems.Add(new ToolStripItemEx(s, null, SumColumnForSingleGroup) { ExtendData = Data.SelectedNode });
                    disableSum = false;
                }
                sumToolStripMenuItem.Enabled = !disableSum;
            }
        }

        /// <summary>
        /// Dodaje zaznaczony obiekt do wszystkich pozostałych gałęzi tego samego parenta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void assiagnToOtherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Data.SelectedNode != null)
            {
                if (Data.SelectedNode is TreeNodeEx && ((TreeNodeEx)Data.SelectedNode).NodeType == TreeNodeEx.TreeNodeType.Group
                  && Data.SelectedNode.Parent != null && Data.SelectedNode.Parent.Parent != null)
                {
                    // Copies go to every child of the grandparent, meaning the selected group's
                    // parent and its siblings (a group without a grandparent has none). The parent's
                    // own branch already holds a node with this text, so the check below skips it.
                    foreach (TreeNode node in Data.SelectedNode.Parent.Parent.Nodes)
                    {
                        // Only direct children are compared, so a deeper node with the same text
                        // does not stop the copy.
                        if (IsTreeNodeExists(Data.SelectedNode.Text, node)) continue;

                        TreeNodeEx newGroup = new TreeNodeEx(Data.SelectedNode.Text, 1, 1) { NodeType = TreeNodeEx.TreeNodeType.Group };
                        newGroup.ForeColor = Color.Blue;
                        // A branch with children gets the new group placed between it and its
                        // former children.
                        if (node.Nodes.Count > 0)
                        {
                            // The children are copied to an array first because Clear detaches
                            // them from the branch.
                            TreeNode[] backup = new TreeNode[node.Nodes.Count];
                            node.Nodes.CopyTo(backup, 0);
                            node.Nodes.Clear();
                            node.Nodes.Add(newGroup);
                            // The new group gets a value node for each value in this branch's rows,
                            // so the old children have somewhere to go; each value takes a copy.
                            DataTable rows = node is TreeNodeEx ? ((TreeNodeEx)node).DataTable : null;
                            // Value nodes are made only when the branch is a TreeNodeEx whose
                            // table has a column named like the group; otherwise the loop below
                            // finds nothing to attach the old children to.
                            if (rows != null && rows.Columns.Contains(newGroup.Text))
                                foreach (string value in rows.Rows.Cast<DataRow>().Select(r => r[newGroup.Text].ToString()).Distinct())
                                    newGroup.Nodes.Add(new TreeNodeEx(value, 2, 2) { NodeType = TreeNodeEx.TreeNodeType.Field });
                            // Example: former children X and Y, and column values "a" and "b",
                            // give group → a, b, and both a and b receive clones of X and Y.
                            foreach (TreeNode node1 in node.Nodes[0].Nodes)
                            {
                                foreach (TreeNode node2 in backup)
                                {
                                    // Each backup's children are cleared before cloning, so the
                                    // copies hold the former children alone, without their
                                    // subtrees.
                                    node2.Nodes.Clear();
                                    node1.Nodes.Add((TreeNode)node2.Clone());
                                }
                            }
                        }
                        else
                        {
                            // An empty branch gets just the group, with no value nodes under it.
                            node.Nodes.Add(newGroup);
                        }
                    }
                }
                // Raised for any selected node, even when the group check above failed and nothing
                // was copied.
                if (NeedRecreateData != null) NeedRecreateData(Data.SelectedNode, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Exact, case-sensitive text match over the direct children only; a node with no children
        /// returns false.
        /// </summary>
        private bool IsTreeNodeExists(string name, TreeNode parent)
        {
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Text == name) return true;
            }
            return false;
        }

        #endregion
    }
}
