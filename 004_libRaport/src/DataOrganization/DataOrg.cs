/*
 * Lets the user build a grouping definition by dragging nodes from the data tree (dod.Tree) into a
 * preview tree (dov.Data), and applies that definition to the data tree through SetGroupNodes. Two
 * modes share the same state. In Simple mode the preview is one chain of group names, which
 * PrepareGroups expands level by level into _extendView. In Extend mode the preview is edited
 * freely and is passed on directly or cloned. _currentDragNode carries the drag from ItemDrag to
 * the drop, and toolbar requests from the data control reach OnToolStripMessage, which needs a
 * module manager and the used table before it acts.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using libCore.Forms.TreeViewEx;
using libCore.Interfaces;
using libCore.Modules;
using libRaport.ChangeCode.Data;
using System.Drawing.Printing;
using System.IO;
using libCore.DataSources;
using File = System.IO.File;
using System.Collections.Generic;
using libRaport.Properties;
using System.Drawing.Drawing2D;
using libCore.Settings;
using libCore.Attributes;

namespace libRaport.DataOrganization
{
    [ModuleType(ModuleTypeEnum.GLOBAL)]
    [ModuleVisibleComponents(ModuleVisibleComponentsType.CHANGE_SETTINGS|ModuleVisibleComponentsType.PRINT|ModuleVisibleComponentsType.IMPORT_GROUPS |ModuleVisibleComponentsType.EXPORT_GROUPS|ModuleVisibleComponentsType.EXPANDED_CONTROL|ModuleVisibleComponentsType.COLLAPSED_CONTROL |ModuleVisibleComponentsType.FILTER_BUTTON)]
    [CreationDate("2009-01-05")]
    [Author("Jan Nowak")]
    [ModuleVisble(ModuleVisibleType.TOOLSTRIP)]
    [ModuleDescription("DataOrganization", "Program to changing display data")]
    public partial class DataOrg 
        : IDatabasePlugin
    {
        /// <summary>
        /// Set by SetParentModuleMenager; while it is null, toolbar actions only show a message and
        /// red marking does nothing.
        /// </summary>
        private ModuleMenager _mm;
        private DataOrganizationView dov;
        private DataOrganizationData dod;
        /// <summary>
        /// Task loaded on each RunPlugin; its RelationTo and RelationFrom drive the red marks in
        /// SelectUnknowElement.
        /// </summary>
        private Task _currentTask;
        /// <summary>
        /// Node last dragged out of the data tree; drops read its Text rather than the dragged
        /// string, and it keeps its value after a drop.
        /// </summary>
        private TreeNode _currentDragNode;
        /// <summary>
        /// Current mode; decides how drops and PrepareGroups treat the preview tree.
        /// </summary>
        private DataOrganizationViewType _typeView;
        /// <summary>
        /// Filters applied by RunPlugin; the filter dialog replaces them, imports add to them and
        /// exports write them out.
        /// </summary>
        private FiltrCollection filtrCollection = new FiltrCollection();
        private String _label = "Organizacja danych";
        /// <summary>
        /// Its presence gates RunPlugin and every toolbar action; once a module manager is set, it
        /// takes the same name as requireTableData.
        /// </summary>
        private String _usedTable = "dtResult";
        /// <summary>
        /// Name under which the filtered table bound to the data tree is stored in the dataset.
        /// </summary>
        private String _filterTable = "filterTable";

        /// <summary>
        /// rTbl names the working copy of the required table and nTbl the table returned by
        /// Task.Process; RunPlugin replaces both on every run.
        /// </summary>
        private String rTbl = "dtResult";
        private String nTbl = "dtNewData";
        /// <summary>
        /// Source table that RunPlugin copies and passes to Task.Process.
        /// </summary>
        private String requireTableData = "planit/DANE";
        /// <summary>
        /// Group tree handed to SetGroupNodes: rebuilt from the chain in Simple mode or cloned from
        /// the preview in Extend mode, and the source for exports and view switches.
        /// </summary>
        private TreeViewExtend _extendView = new TreeViewExtend();
        private libRaport.DataOrganisation.DataOrgTranslation dot = new libRaport.DataOrganisation.DataOrgTranslation();

        public DataOrg()
        {
            // When the translation object signals the end of a change, the handler copies its
            // label into _label, which ModuleLabel returns.
            dot.EndChangeTranslation += new EventHandler(OnEndChangeTranslation);
            libCore.Settings.ProgramSettings.Translation["DataOrg"] = dot;

            dov = new DataOrganizationView();
            dod = new DataOrganizationData();

            // Drags start in the data tree and end in the preview tree; toolbar requests from the
            // data control are routed to OnToolStripMessage.
            dod.ToolStripMessage += new libRaport.DataOrganization.DataOrganiztaionEventHandler(OnToolStripMessage);
            dod.Tree.DragDrop += new DragEventHandler(OnDataDragDrop);
            dod.Tree.DragEnter += new DragEventHandler(OnDataDragEnter);
            dod.Tree.ItemDrag += new ItemDragEventHandler(OnDataItemDrag);
            dov.Data.DragDrop += new DragEventHandler(OnPreviewDragDrop);
            dov.Data.DragEnter += new DragEventHandler(OnPreviewDragEnter);
            dov.Data.NodeMouseClick += new TreeNodeMouseClickEventHandler(OnPreviewNodeMouseClick);
            dov.RemovedNodeFromCollection += new EventHandler(OnRemovedNodeFromCollection);
            dov.NeedRecreateData += new EventHandler(OnNeedRecreateData);

            // Image order matters: new group nodes are created with image index 1, the second
            // image added here.
            dov.Data.ImageList = new ImageList();
            dov.Data.ImageList.Images.Add(Resources.filter);
            dov.Data.ImageList.Images.Add(Resources.server_key);
            dov.Data.ImageList.Images.Add(Resources.database);

            // A default is written only when the setting is missing, so a stored name is kept.
            if (libCore.Settings.ProgramSettings.Data["DataOrg"]["FilterTableName"] == null)
            {
                libCore.Settings.ProgramSettings.Data["DataOrg"]["FilterTableName"] = "filterTable";
            }
        }

        /// <summary>
        /// The data tree is grouped by the preview first; PrepareGroups then rebuilds _extendView
        /// and groups the data tree again by it, so its call is the one that stays in effect.
        /// </summary>
        void OnNeedRecreateData(object sender, EventArgs e)
        {
            dod.Tree.SetGroupNodes(dov.Data);
            PrepareGroups();
            dov.Data.ExpandAll();
        }

        void OnEndChangeTranslation(object sender, EventArgs e)
        {
            _label = dot.DOT_LABEL;
        }

        /// <summary>
        /// Regrouping after the preview loses a node keeps the data tree in step with the shorter
        /// definition.
        /// </summary>
        private void OnRemovedNodeFromCollection(object sender, EventArgs e)
        {
            this.PrepareGroups();
            dov.Data.ExpandAll();
        }

        private void OnPreviewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A left click on a group node reveals the matching place in the data tree. Each "//"
            // in the node's XPath becomes "DANE/", so //Region/City is looked up as
            // DANE/Region/City.
            if (e.Button == MouseButtons.Left && e.Node is TreeNodeEx)
            {
                dod.Tree.CollapseAll();
                TreeNodeEx nodeFind = (TreeNodeEx)e.Node;
                String path = nodeFind.GetXPathExtend();
                TreeNode node = dod.Tree.SelectSingleNode(path.Replace("//", "DANE/"));
                TreeNode parent = null;
                if (node != null)
                    parent = node;
                // Everything was collapsed just before, so Toggle expands the found node and each
                // ancestor up to the root.
                while (parent != null)
                {
                    parent.Toggle();
                    parent = parent.Parent;
                }

                // Scrolls so the found node is the first visible line.
                if (node != null) dod.Tree.TopNode = node;
            }

            if (e.Button == MouseButtons.Right)
            {
                // A right click does not select the node by itself; the menus act on the clicked one.
                dov.Data.SelectedNode = e.Node;
                dov.AvaibleValues.DropDownItems.Clear();
                // The value menu is offered only in Simple mode, and only for the last group of
                // the chain, which is the preview node with no children.
                if (_typeView == DataOrganizationViewType.Simple)
                {
                    if (dov.Data.SelectedNode.Nodes.Count == 0)
                    {
                        dov.AvaibleValues.Enabled = true;
                        // The node's text is used as a column name of the data tree's DataSource,
                        // so it must name a column there. Grouping on the string form yields each
                        // distinct value once, in order of first appearance: rows Paris, Rome,
                        // Paris give Paris, Rome.
                        var values = from l in dod.Tree.DataSource.Rows.Cast<DataRow>() group l by l[dov.Data.SelectedNode.Text].ToString() into g select g.Key;
                        foreach (var val in values)
                        {
		                    libCore.Forms.ToolStripItemEx itm = new libCore.Forms.ToolStripItemEx(val, null, new EventHandler
															          (this.ShowSelectedNodes));
                            // The column name travels with the item so ShowSelectedNodes can
                            // rebuild the "column: value" label.
                            itm.ExtendData = dov.Data.SelectedNode.Text;
                            dov.AvaibleValues.DropDownItems.Add(itm);
                        }
                    }
                    else
                        dov.AvaibleValues.Enabled = false;
                }
                else
                    dov.AvaibleValues.Enabled = false;
            }
        }

        /// <summary>
        /// Expands the data tree down to every node labelled "column: value" for the clicked item,
        /// after collapsing all branches. Column City and item Paris search for "City: Paris",
        /// which matches the label form SelectUnknowElement also builds.
        /// </summary>
        private void ShowSelectedNodes(Object sender, EventArgs e)
        {
            if (sender is libCore.Forms.ToolStripItemEx)
            {
                libCore.Forms.ToolStripItemEx el = sender as libCore.Forms.ToolStripItemEx;
                TreeNode[] nodes = dod.Tree.FindNodes(String.Format("{0}: {1}", el.ExtendData.ToString(), el.Text), TreeNodeSearchMode.SearchLabel);
                if (nodes.Length > 0)
                {
                    dod.Tree.CollapseAll();
                    foreach (TreeNode node in nodes)
                    {
                        TreeNode parent = null;
                        if(node != null)
                            parent = node;

                        while (parent != null)
                        {
                            parent.Expand();
                            parent = parent.Parent;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only text drags are accepted, which is what OnDataItemDrag supplies.
        /// </summary>
        void OnPreviewDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The node itself is kept because the drop handlers need its Text; the drag payload
        /// carries only its string form.
        /// </summary>
        void OnDataItemDrag(object sender, ItemDragEventArgs e)
        {
            _currentDragNode = (TreeNode)e.Item;
            dod.Tree.DoDragDrop(e.Item.ToString(), DragDropEffects.Move | DragDropEffects.Copy);
        }

        void OnDataDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Turns the dragged data node into a group node named by the part of its label before the
        /// first colon, so "City: Paris" gives "City". The label must contain something other than
        /// colons, otherwise the split has no entries and indexing [0] throws.
        /// </summary>
        void OnPreviewDragDrop(object sender, DragEventArgs e)
        {
            switch (_typeView)
            {
                case DataOrganizationViewType.Simple:
                    if (_currentDragNode != null)
                    {
                        Font fDialog = SystemFonts.DialogFont;
                        TreeNodeEx newTN = new TreeNodeEx(_currentDragNode.Text.Split(new String[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[0], 1, 1);
                        newTN.ForeColor = Color.Blue;
                        newTN.NodeFont = fDialog;

                        // Simple mode keeps a single chain: the new group goes below the deepest
                        // node reached by following first children, so dropping A, then B, then C
                        // forms A > B > C.
                        if (dov.Data.Nodes.Count == 0)
                            dov.Data.Nodes.Add(newTN);
                        else
                        {
                            TreeNode pNode = null;
                            TreeNode cNode = dov.Data.Nodes[0];
                            while (pNode == null)
                            {
                                if (cNode.Nodes.Count > 0)
                                {
                                    cNode = cNode.Nodes[0];
                                }
                                else
                                {
                                    pNode = cNode;
                                }
                            }

                            if (pNode != null)
                            {
                                pNode.Nodes.Add(newTN);
                            }
                        }

                        // After regrouping, the red marks for rows of the new-data table are
                        // applied again.
                        PrepareGroups();
                        SelectUnknowElement(_currentTask);
                    }
                    break;
                case DataOrganizationViewType.Extend:
                    if (_currentDragNode != null)
                    {
                        // Drop coordinates are in screen space and are converted to the preview's
                        // client area before hit-testing; a drop on empty space adds a new root
                        // group.
                        TreeNode nodeEx = dov.Data.GetNodeAt(dov.Data.PointToClient(new Point(e.X, e.Y)));
                        Font fDialog = SystemFonts.DialogFont;
                        if (nodeEx == null)
                        {
                            TreeNodeEx newTN = new TreeNodeEx(_currentDragNode.Text.Split(new String[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[0], 1, 1);
                            newTN.ForeColor = Color.Blue;
                            newTN.NodeFont = fDialog;
                            dov.Data.Nodes.Add(newTN);
                        }
                        else if (nodeEx is TreeNodeEx)
                        {
                            // A drop on a Field node nests the new group under it; a drop on any
                            // other TreeNodeEx renames that node and removes its children.
                            if (((TreeNodeEx)nodeEx).NodeType == TreeNodeEx.TreeNodeType.Field)
                            {
                                TreeNodeEx newNode = new TreeNodeEx(_currentDragNode.Text.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[0], 1, 1);
                                newNode.ForeColor = Color.Blue;
                                newNode.NodeFont = fDialog;
                                nodeEx.Nodes.Add(newNode);
                            }
                            else
                            {
                                nodeEx.Nodes.Clear();
                                nodeEx.Text = _currentDragNode.Text.Split(new String[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[0];
                            }
                        }
                        else
                        {
                            // A node that is not a TreeNodeEx also receives the new group as a
                            // child.
                            TreeNodeEx newNode = new TreeNodeEx(_currentDragNode.Text.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[0], 1, 1);
                            newNode.ForeColor = Color.Blue;
                            newNode.NodeFont = fDialog;
                            nodeEx.Nodes.Add(newNode);
                        }

                        // Extend mode passes the edited preview straight to the data tree instead
                        // of going through PrepareGroups.
                        dod.Tree.SetGroupNodes(dov.Data);
                        SelectUnknowElement(_currentTask);
                    }
                    break;
            }

            dov.Data.ExpandAll();
        }

        /// <summary>
        /// Keeps _extendView and the data tree's grouping in step with the preview in either mode;
        /// each branch ends in a SetGroupNodes call.
        /// </summary>
        private void PrepareGroups()
        {
            switch (this._typeView)
            {
                case DataOrganizationViewType.Simple:
                    _extendView.Nodes.Clear();
                    AssingGroups();
                    _extendView.ExpandAll();
                    break;
                case DataOrganizationViewType.Extend:
                    CopyTreePreviewToExtend();
                    break;
            }

        }

        /// <summary>
        /// Only the first root of the preview is cloned, so any further roots are ignored; an empty
        /// preview removes grouping by passing null.
        /// </summary>
        private void CopyTreePreviewToExtend()
        {
            _extendView.Nodes.Clear();
            if (dov.Data.Nodes.Count == 0)
            {
                dod.Tree.SetGroupNodes(null);
                return;
            }

            _extendView.Nodes.Add((TreeNodeEx)dov.Data.Nodes[0].Clone());
            dod.Tree.SetGroupNodes(_extendView);
        }

        /// <summary>
        /// Expands the Simple chain into a full group tree in _extendView. The chain A &gt; B &gt;
        /// C is read as the list A, B, C. A becomes the single root, and each later name is added
        /// under every child of the nodes made for the name before it.
        /// </summary>
        private void AssingGroups()
        {
            if (dov.Data.Nodes.Count == 0)
            {
                dod.Tree.SetGroupNodes(null);
                return;
            }

            try
            {
                List<String> groups = new List<String>();
                TreeNode cNode = dov.Data.Nodes[0];

                // Follows first children only, so sibling nodes in the preview are not part of the
                // chain.
                while (cNode != null)
                {
                    groups.Add(cNode.Text);
                    if (cNode.Nodes.Count == 0)
                        cNode = null;
                    if (cNode != null)
                        cNode = cNode.Nodes[0];
                }

                List<TreeNode> parents = new List<TreeNode>();
                List<TreeNode> sons = new List<TreeNode>();
                foreach (String groupName in groups)
                {
                    if (_extendView.Nodes.Count == 0)
                    {
                        TreeNodeEx node = new TreeNodeEx(groupName, 1, 1);
                        node.ForeColor = Color.Blue;
                        _extendView.Nodes.Add(node);
                        sons.Add(node);
                    }
                    else
                    {
                        foreach (TreeNode tn in parents)
                        {
                            foreach (TreeNode son in tn.Nodes)
                            {
                                TreeNodeEx node = new TreeNodeEx(groupName, 1, 1);
                                node.ForeColor = Color.Blue;
                                son.Nodes.Add(node);
                                sons.Add(node);
                            }
                        }
                    }
                    // The partial tree is handed to SetGroupNodes after each level and before the
                    // next level reads the Nodes of the nodes just made; those children are what
                    // the next group name is attached to.
                    dod.Tree.SetGroupNodes(_extendView);
                    // The nodes made at this level become the parents for the next name.
                    parents.Clear();
                    foreach (TreeNode tn in sons)
                        parents.Add(tn);

                    sons.Clear();
                }
            }
            catch (Exception ex)
            {
                // A failure while building is only shown to the user, and _extendView keeps the
                // levels already built.
                MessageBox.Show(ex.Message);
            }
        }

        void OnDataDragDrop(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Both checks run before every toolbar action, so each action, including import and
        /// export, needs a module manager and the used table.
        /// </summary>
        void OnToolStripMessage(DataOrganiztationEventType type)
        {
            if (_mm == null)
            {
                MessageBox.Show(dot.DOT_NO_DATA_ACCESS);
                return;
            }

            if (_mm.ProgramDataSet.Tables[_usedTable] == null)
            {
                MessageBox.Show(dot.DOT_NO_DATA_IMPORTED);
                return;
            }

            switch (type)
            {
                case DataOrganiztationEventType.Print:
                    TreeViewPrinter tvp = new TreeViewPrinter();
                    tvp.ShowDialogOptions = true;
                    tvp.Print(dod.Tree);
                    break;
                case DataOrganiztationEventType.CollapseAll:
                    dod.Tree.CollapseAll();
                    break;
                case DataOrganiztationEventType.ExpandAll:
                    dod.Tree.ExpandAll();
                    break;
                case DataOrganiztationEventType.Filter:
                    // The dialog edits the current filter collection over the used table; Cancel
                    // leaves everything unchanged.
                    FilterForm ff = new FilterForm(this._mm.ProgramDataSet.Tables[_usedTable]);
                    ff.Filters = this.filtrCollection;
                    if (ff.ShowDialog() == DialogResult.OK)
                    {
                        this.filtrCollection = ff.Filters;
                        // Running again rebuilds the filtered table and binds it to the data tree.
                        RunPlugin(_mm.ProgramDataSet);
                        break;
                    }
                    else
                        break;
                case DataOrganiztationEventType.SaveGroup:
                    ExportGroupSettings();
                    break;
                case DataOrganiztationEventType.ImportGroup:
                    ImportGroupSettings();
                    break;
                case DataOrganiztationEventType.Search:
                    if (dod.Tree.Nodes.Count == 0)
                        return;

                    // The search pass resets the background of non-matching nodes, so the red
                    // marks are applied after it, not before.
                    MarkNodes(dod.Tree.Nodes, dod.SearchText.Trim(),Color.Aqua,true);
                    SelectUnknowElement(_currentTask);

                    break;
                case DataOrganiztationEventType.ChangeView:
                    if (_typeView != dod.ViewType)
                    {
                        _typeView = dod.ViewType;
                        // Switching to Extend disables the view selector, so this switch happens
                        // once; the current _extendView becomes the editable preview.
                        if (_typeView == DataOrganizationViewType.Extend)
                        {
                            dod.ViewTypeContiner.Enabled = false;
                        }
                        AssignExtendViewToControl();
                        dov.Data.ExpandAll();
                        dov.ViewType = this._typeView;
                    }
                    break;
            }
        }
    }
}
