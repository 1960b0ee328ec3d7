/*
 * Tests the report plug-ins ChangeCodes, EditNewDataRow and DataOrg on one small setup. The setup
 * has a main table Kody holding A1, a planit/DANE table with A1 once and B2 twice, and a task file
 * that the settings point at. ChangeCodes fills dtResult and dtNewData, and EditNewDataRow appends
 * dtNewData's rows to Kody, so ChangeCodes runs first wherever the other plug-in needs its output.
 * DataOrg is driven through its own non-public handlers, reached by reflection. Its dialogs are
 * answered through TestWindows.WhenShown, registered before the click that opens them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using libCore.Forms.TreeViewEx;
using libCore.Modules;
using libCore.Settings;
using libRaport.ChangeCode;
using libRaport.DataOrganization;
using libRaport.EditNewData;
using Xunit;

namespace Tests
{
    public class RaportTests
    {
        // Main table Kody gets codes by Pseudo_kod; Razem = Ilosc*10 + sum of Ilosc over all rows.
        const string TaskXml = "<taskCollection><task name='t'><genericData><c>s->Pseudo_kod:t->Pseudo_kod</c><c>s->Nazwa:t->Nazwa</c></genericData>"
            + "<relation>Pseudo_kod:Pseudo_kod</relation><copyColumn><c>Kod:copy:Kod</c></copyColumn><maskPseudoCode>Pseudo_kod</maskPseudoCode>"
            + "<calculations><calc><target>Pseudo_kod:*</target><source>\"Razem\"=^Ilosc^*10+SUMA(^Ilosc^:^*^)</source></calc></calculations></task></taskCollection>";

        /// <summary>
        /// Each call writes the task to a new random file name, so one test's rewrite of the task
        /// can't reach another; withMain false leaves Kody out to test a run with no main table.
        /// </summary>
        static ModuleMenager Setup(bool withMain)
        {
            string task = Path.Combine(Path.GetTempPath(), "task_" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(task, TaskXml);
            ProgramSettings.Data["General"]["MainDatabaseName"] = "Kody";
            ProgramSettings.Data["General"]["DefaultTaskFile"] = task;
            ProgramSettings.Data["General"]["DefaultTask"] = "t";
            DataSet ds = new DataSet();
            if (withMain)
            {
                DataTable main = ds.Tables.Add("Kody");
                main.Columns.Add("Id", typeof(int));
                main.Columns.Add("Pseudo_kod");
                main.Columns.Add("Kod");
                main.Columns.Add("Nazwa");
                main.PrimaryKey = new[] { main.Columns[0] };
                // A1 is the only pseudo code Kody knows, so in planit/DANE only the B2 rows count
                // as new.
                main.Rows.Add(7, "A1", "K-100", "Drzwi");
            }
            DataTable dane = new DataTable("planit/DANE");
            foreach (string c in new[] { "Pseudo_kod", "Nazwa", "Ilosc", "Kolor", "Kod", "Razem" })
                dane.Columns.Add(c);
            // Ilosc 2, 3 and 5 sum to 10, the SUMA term in every row's Razem; the empty Kod and
            // Razem cells are what ChangeCodes fills.
            dane.Rows.Add("A1", "Drzwi", "2", "biały", "", "");
            dane.Rows.Add("B2", "Półka", "3", "czarny", "", "");
            dane.Rows.Add("B2", "Półka", "5", "biały", "", "");
            GlobalAccessVeriable.ProgramDatabase = ds;
            ds.Tables.Add(dane);
            return new ModuleMenager();
        }

        /// <summary>
        /// Finds a non-public instance method by name on the object's runtime type and invokes it
        /// with the given arguments.
        /// </summary>
        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        [Fact]
        public void ChangeCodesFillsResultAndNewRowsAndStopsWithoutMainTable()
        {
            ModuleMenager mm = Setup(true);
            ChangeCodes cc = new ChangeCodes();
            cc.SetParentModuleMenager(mm);
            // A click on the result node before any run computes and shows the result.
            TreeView tree = ((ChangeCodePreview)cc.ControlView).Tree;
            // Fires the tree's click handler directly, with the left button, on the resultData
            // child of the first root node.
            Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes["resultData"], MouseButtons.Left, 1, 0, 0));
            Assert.NotNull(mm.ProgramDataSet.Tables["dtResult"]);
            Assert.Same(mm.ProgramDataSet.Tables["dtResult"], ((ChangeCodePreviewData)cc.Control).Data.DataSource);
            cc.RunPlugin(mm.ProgramDataSet, false);
            DataTable res = mm.ProgramDataSet.Tables["dtResult"];
            // A1 takes K-100 from Kody through the Pseudo_kod relation; the two B2 rows find no
            // match and keep an empty Kod.
            Assert.Equal(new[] { "K-100", "", "" }, res.Rows.Cast<DataRow>().Select(r => r["Kod"].ToString()));
            // Razem = Ilosc*10 + 10, traced per row: 2 gives 30, 3 gives 40 and 5 gives 60.
            Assert.Equal(new[] { "30", "40", "60" }, res.Rows.Cast<DataRow>().Select(r => r["Razem"].ToString()));
            DataTable nd = mm.ProgramDataSet.Tables["dtNewData"];
            // B2 occurs twice in planit/DANE but yields one new row; its Id 8 is one past Kody's
            // only Id 7, and its Kod stays empty.
            Assert.Equal(new object[] { 8, "B2", "", "Półka" }, Assert.Single(nd.Rows.Cast<DataRow>()).ItemArray);

            // A formula may write the aggregate in lower case and sum a decimal quantity; a column
            // that is another pair's Target still gets its own value in a new row.
            mm = Setup(true);
            File.WriteAllText(ProgramSettings.Data["General"]["DefaultTaskFile"].ToString(),
                TaskXml.Replace("SUMA(", "Suma(").Replace("<c>s->Nazwa:t->Nazwa</c>", "<c>s->Kod:t->Nazwa</c><c>s->Nazwa:t->Nazwa</c>"));
            mm.ProgramDataSet.Tables["planit/DANE"].Rows[0]["Ilosc"] = "2.5";
            cc.SetParentModuleMenager(mm);
            cc.RunPlugin(mm.ProgramDataSet, false);
            // With Ilosc 2.5 the total is 10.5: 2.5*10+10.5 = 35.5, 3*10+10.5 = 40.5 and 5*10+10.5
            // = 60.5.
            Assert.Equal(new[] { "35.5", "40.5", "60.5" }, mm.ProgramDataSet.Tables["dtResult"].Rows.Cast<DataRow>().Select(r => r["Razem"].ToString()));
            // With the added pair, the new row's Kod also reads Półka beside its Nazwa.
            Assert.Equal(new object[] { 8, "B2", "Półka", "Półka" }, Assert.Single(mm.ProgramDataSet.Tables["dtNewData"].Rows.Cast<DataRow>()).ItemArray);

            mm = Setup(false);
            cc.RunPlugin(mm.ProgramDataSet, false);
            // Setup(false) builds no Kody table, and the run then leaves no dtResult in the new
            // data set.
            Assert.Null(mm.ProgramDataSet.Tables["dtResult"]);
        }

        [Fact]
        public void EditNewDataRowAppendsNewRowsToMainTable()
        {
            ModuleMenager mm = Setup(true);
            EditNewDataRow en = new EditNewDataRow();
            en.SetParentModuleMenager(mm);
            ChangeCodes cc = new ChangeCodes();
            cc.SetParentModuleMenager(mm);
            cc.RunPlugin(mm.ProgramDataSet, false);
            // After the run, the status item shows an image, and its tooltip mentions the one new
            // row, B2.
            Assert.NotNull(en.StatusStrip.Image);
            Assert.Contains("1", en.StatusStrip.ToolTipText);

            // Registered before the menu click, so the NewData form that the click opens is
            // accepted as it stands.
            TestWindows.WhenShown(f => f is NewData, f => f.AcceptButton.PerformClick());
            en.Menu.PerformClick();
            DataTable main = mm.ProgramDataSet.Tables["Kody"];
            // Accepting appends B2 after A1 in Kody, empties dtNewData and clears the status
            // image.
            Assert.Equal(new[] { "A1", "B2" }, main.Rows.Cast<DataRow>().Select(r => r["Pseudo_kod"].ToString()));
            Assert.Empty(mm.ProgramDataSet.Tables["dtNewData"].Rows);
            Assert.Null(en.StatusStrip.Image);

            // Without a manager the given data set is used.
            mm = Setup(true);
            cc.SetParentModuleMenager(mm);
            cc.RunPlugin(mm.ProgramDataSet, false);
            TestWindows.WhenShown(f => f is NewData, f => f.AcceptButton.PerformClick());
            // With no manager set, the plug-in works on the data set it is given; Kody then holds
            // A1 and B2.
            new EditNewDataRow().RunPlugin(mm.ProgramDataSet);
            Assert.Equal(2, mm.ProgramDataSet.Tables["Kody"].Rows.Count);
        }
        /// <summary>
        /// Fills a matching form through fill and then presses its accept button, for dialogs that
        /// need input before they are confirmed.
        /// </summary>
        static void WhenShown(Func<Form, bool> match, Action<Form> fill)
        {
            TestWindows.WhenShown(match, f => { fill(f); f.AcceptButton.PerformClick(); });
        }

        static void FileDialog(string file)
        {
            // The path is typed into whichever control is active on the form of type DialogForm,
            // and the form is then accepted.
            WhenShown(f => f.GetType().Name == "DialogForm", f => f.ActiveControl.Text = file);
        }

        /// <summary>
        /// Runs DataOrg on the manager's data set and hands back its data tree and the first
        /// ToolStrip of its control, which holds the filter and group file buttons the tests click.
        /// </summary>
        static DataOrg Org(ModuleMenager mm, out TreeView data, out ToolStrip bar)
        {
            DataOrg org = new DataOrg();
            org.SetParentModuleMenager(mm);
            org.RunPlugin(mm.ProgramDataSet);
            data = ((DataOrganizationData)org.Control).Tree;
            bar = org.Control.Controls.OfType<ToolStrip>().First();
            return org;
        }

        static void Drop(DataOrg org, string label)
        {
            // Performs a drop without the mouse: the private drag node is set to a node with the
            // given label, then the drop handler runs with null sender and arguments.
            typeof(DataOrg).GetField("_currentDragNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(org, new TreeNode(label));
            Call(org, "OnPreviewDragDrop", null, null);
        }

        static string Dump(TreeNodeCollection nodes)
        {
            // Renders a tree as "text(children)" joined by commas, recursing into every level, so
            // whole trees compare as one string.
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Dump(n.Nodes) + ")" : "")));
        }

        [Fact]
        public void DataOrgGroupsByDroppedColumnAndSumsAGroup()
        {
            TreeView data;
            ToolStrip bar;
            DataOrg org = Org(Setup(true), out data, out bar);
            // The label gives a column and then a value; both colours get a group afterwards, not
            // only biały.
            Drop(org, "Kolor: biały");
            TreeNode root = Assert.Single(data.Nodes.Cast<TreeNode>());
            Assert.Equal("Kolor: biały,Kolor: czarny", string.Join(",", root.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            // The white group holds A1 and the B2 row whose Kolor is biały.
            Assert.Equal("Pseudo_kod: A1,Pseudo_kod: B2", string.Join(",", root.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));

            ((DataOrganizationData)org.Control).ViewTypeContiner.SelectedIndex = 1;
            // The group view is read after ViewTypeContiner is switched to index 1.
            TreeViewExtend view = ((DataOrganizationView)org.ControlView).Data;
            TreeNodeEx white = (TreeNodeEx)view.Nodes[0].Nodes[0];
            view.SelectedNode = white;
            // The right click opens the view's context menu; the Ilosc entry in its first item's
            // submenu sums that column over the selected white group, 2 for A1 plus 5 for B2,
            // giving 7.
            Call(view, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            ((ToolStripMenuItem)view.ContextMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Ilosc").PerformClick();
            Assert.Equal("biały [Ilosc: 7]", white.ExtendText);
        }

        [Fact]
        public void DataOrgMenusFollowTheClickedNodeAndGroupsFollowNewData()
        {
            TreeView data;
            ToolStrip bar;
            ModuleMenager mm = Setup(true);
            DataOrg org = Org(mm, out data, out bar);
            Drop(org, "Kolor: biały");
            Drop(org, "Nazwa: Drzwi");
            DataOrganizationView dov = (DataOrganizationView)org.ControlView;
            TreeViewExtend view = dov.Data;
            view.SelectedNode = view.Nodes[0];
            Call(view, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(view.Nodes[0].Nodes[0], MouseButtons.Right, 1, 0, 0));
            // Right-clicking the first child of the top group node fills AvaibleValues with the
            // Nazwa values Drzwi and Półka, each listed once.
            Assert.Equal("Drzwi,Półka", string.Join(",", dov.AvaibleValues.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));

            // A colour new to the data is grouped by both levels as well.
            mm.ProgramDataSet.Tables["planit/DANE"].Rows.Add("C3", "Blat", "1", "zielony", "", "");
            // Running the same org again after adding C3 rebuilds the data tree with the groups
            // already dropped.
            org.RunPlugin(mm.ProgramDataSet);
            Assert.Contains("Kolor: zielony(Nazwa: Blat(Pseudo_kod: C3", Dump(data.Nodes));

            // Without a manager the given data set is used.
            DataOrg org2 = new DataOrg();
            org2.RunPlugin(mm.ProgramDataSet);
            // No column was dropped on org2, so each of the four rows, now including C3, gets its
            // own top node.
            Assert.Equal(4, ((DataOrganizationData)org2.Control).Tree.Nodes.Count);
        }

        [Fact]
        public void DataOrgAssignsAGroupToTheOtherBranches()
        {
            TreeView data;
            ToolStrip bar;
            DataOrg org = Org(Setup(true), out data, out bar);
            Drop(org, "Kolor: biały");
            ((DataOrganizationData)org.Control).ViewTypeContiner.SelectedIndex = 1;
            DataOrganizationView dov = (DataOrganizationView)org.ControlView;
            TreeViewExtend view = dov.Data;
            view.SelectedNode = view.Nodes[0];
            // After this call the Kolor node has two branches, biały and czarny, which the next
            // two lines index.
            Call(dov, "assiagnToOtherToolStripMenuItem_Click", null, null);
            view.Nodes[0].Nodes[0].Nodes.Add(new TreeNodeEx("Nazwa", 1, 1));
            view.Nodes[0].Nodes[1].Nodes.Add(new TreeNodeEx("Pseudo_kod", 1, 1));
            // Rebuilds the data tree from the edited group view before the second assignment.
            Call(org, "OnNeedRecreateData", null, null);
            view.SelectedNode = view.Nodes[0].Nodes[0].Nodes[0];
            // Assigning the Nazwa group selected under biały to the other branches puts Nazwa
            // above czarny's own Pseudo_kod group, as the expected dump shows.
            Call(dov, "assiagnToOtherToolStripMenuItem_Click", null, null);
            Assert.Equal("Kolor(biały(Nazwa(Drzwi,Półka)),czarny(Nazwa(Półka(Pseudo_kod(B2)))))", Dump(view.Nodes));
            // In the data tree, the czarny branch is grouped by Nazwa and then Pseudo_kod, ending
            // at the B2 row.
            Assert.Contains("Kolor: czarny(Nazwa: Półka(Pseudo_kod: B2(", Dump(data.Nodes));
        }

        [Fact]
        public void DataOrgFilterKeepsMatchingRowsAndMarksNewOnes()
        {
            TreeView data;
            ToolStrip bar;
            Org(Setup(true), out data, out bar);
            WhenShown(f => f is FilterForm, f =>
            {
                ((FilterForm)f).Filters.Add(new SingleFiltrOperation() { ColumnName = "Kolor", ColumnValue = "biały", Operation = FiltrOperation.Equal });
                ((FilterForm)f).Filters.ShowOnlyNew = true;
            });
            // The filter keeps the Kolor = biały rows, A1 and one B2; ShowOnlyNew then drops A1
            // because Kody already holds it.
            bar.Items["filterStripButton"].PerformClick();
            TreeNode row = Assert.Single(data.Nodes.Cast<TreeNode>());
            Assert.Equal("Pseudo_kod: B2", row.Text);
            // The row's second child is its Ilosc field, 5 for the white B2.
            Assert.Equal("Ilosc: 5", row.Nodes[1].Text);
            // The red background marks a row whose pseudo code is not in Kody.
            Assert.Equal(System.Drawing.Color.Red, row.BackColor);
        }

        [Fact]
        public void DataOrgGroupsSavedToCcsFileLoadBackTheSame()
        {
            ModuleMenager mm = Setup(true);
            TreeView data, data2;
            ToolStrip bar, bar2;
            DataOrg org = Org(mm, out data, out bar);
            Drop(org, "Kolor: biały");
            Drop(org, "Nazwa: Drzwi");
            string file = Path.Combine(Path.GetTempPath(), "groups_" + Path.GetRandomFileName() + ".ccs");
            // Registered before each button click, so each file dialog receives the ccs path.
            FileDialog(file);
            bar.Items["exportGroupStripButton"].PerformClick();

            // A second DataOrg on the same manager starts with no groups until the file is
            // imported.
            Org(mm, out data2, out bar2);
            FileDialog(file);
            bar2.Items["importGroupsStripButton"].PerformClick();
            // The data tree's root is DANE, with the imported Kolor and Nazwa levels under it.
            Assert.StartsWith("DANE(Kolor: biały(Nazwa: Drzwi(Pseudo_kod: A1", Dump(data2.Nodes));
            Assert.Equal(Dump(data.Nodes), Dump(data2.Nodes));
            File.Delete(file);
        }
    }
}
