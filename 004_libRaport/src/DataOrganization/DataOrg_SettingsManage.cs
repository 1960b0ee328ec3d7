/*
 * Saves and restores the grouping setup as an XML settings file, and keeps tree highlighting in
 * step with the data. Export writes the mode, both group trees and the filter list. Import reads
 * the mode back, restores the tree for that mode, appends the saved filters and reruns RunPlugin
 * when a filters element is present. SelectUnknowElement and the recursive MarkNodes colour
 * data-tree nodes whose labels contain a given text: red for rows of the new-data table and aqua
 * for searches.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using libCore.Forms.TreeViewEx;
using libCore.Interfaces;
using libCore.Modules;
using libRaport.ChangeCode.Data;
using System.Drawing.Printing;
using System.IO;
using libCore.DataSources;
using File = System.IO.File;
using libRaport.Properties;
using System.Drawing.Drawing2D;
using libCore.Settings;
using System.Xml;
using libRaport.DataOrganization;

namespace libRaport.DataOrganization
{
    public partial class DataOrg
    {
        private void ExportGroupSettings()
        {
            // The dialog is created per call and lists only .ccs files.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Settings file (*.ccs)|*.ccs";
            sf.FilterIndex = 0;
            if(sf.ShowDialog() == DialogResult.OK)
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><settings></settings>");
                XmlNode rootNode = xd.DocumentElement;

                // The mode is stored by enum name so that import can read it back with Enum.Parse.
                XmlNode currentViewType = xd.CreateNode(XmlNodeType.Element, "selectedVisibleType", "");
                rootNode.AppendChild(currentViewType);
                currentViewType.InnerText = this._typeView.ToString();

                XmlNode simpleView = xd.CreateNode(XmlNodeType.Element, "simpleView", "");
                rootNode.AppendChild(simpleView);

                // Both trees are written whatever the mode, so one file can restore either view.
                TreeView2Xml.Export(ref xd, dov.Data, simpleView);

                XmlNode extendView = xd.CreateNode(XmlNodeType.Element, "extendView", "");
                rootNode.AppendChild(extendView);

                TreeView2Xml.Export(ref xd, this._extendView, extendView);

                XmlNode filters = xd.CreateNode(XmlNodeType.Element, "filters", "");
                rootNode.AppendChild(filters);

                // Each filter gets columnName, operation and columnValue children in that order;
                // import reads them by position, so the order must stay.
                foreach (SingleFiltrOperation el in this.filtrCollection)
                {
                    XmlNode mainNode = xd.CreateNode(XmlNodeType.Element, "filter", "");
                    // AppendChild moves a node that already has a parent, so the later append
                    // under filters leaves each filter element only there.
                    rootNode.AppendChild(mainNode);
              
                    XmlNode colName = xd.CreateNode(XmlNodeType.Element, "columnName", "");
                    XmlNode colName_text = xd.CreateNode(XmlNodeType.Text, "columnName", "");
                    colName_text.Value = el.ColumnName;

                    XmlNode colOperation = xd.CreateNode(XmlNodeType.Element, "operation", "");
                    XmlNode colOperation_text = xd.CreateNode(XmlNodeType.Text, "operation", "");
                    colOperation_text.Value = el.Operation.ToString();

                    XmlNode colValue = xd.CreateNode(XmlNodeType.Element, "columnValue", "");
                    XmlNode colValue_text = xd.CreateNode(XmlNodeType.Text, "columnValue", "");
                    colValue_text.Value = el.ColumnValue;
                    
                    colName.AppendChild(colName_text);
                    colOperation.AppendChild(colOperation_text);
                    colValue.AppendChild(colValue_text);

                    mainNode.AppendChild(colName);
                    mainNode.AppendChild(colOperation);
                    mainNode.AppendChild(colValue);
                    
                    filters.AppendChild(mainNode);
                }

                xd.Save(sf.FileName);
            }
        }

        private void ImportGroupSettings()
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "Settings file (*.ccs)|*.ccs";
            of.FilterIndex = 0;
            if (of.ShowDialog() == DialogResult.OK)
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched.
                xd.XmlResolver = null;
                xd.Load(of.FileName);
                XmlNode rootNode = xd.DocumentElement;
                if (rootNode == null)
                {
                    throw new Exception(dot.DOT_NO_FILE_DATA);
                }

                XmlNode currentViewType = rootNode.SelectSingleNode("selectedVisibleType");
                if (currentViewType == null)
                {
                    throw new Exception(dot.DOT_NO_TYPE);
                }

                // An unknown mode name makes Enum.Parse throw ArgumentException; the file's mode
                // replaces the current one both here and in the data control.
                DataOrganizationViewType vtype = (DataOrganizationViewType)Enum.Parse(typeof(DataOrganizationViewType), currentViewType.InnerText);
                _typeView = vtype;
                dod.ViewType = vtype;

                switch (vtype)
                {
                    case DataOrganizationViewType.Simple:
                        // Simple: the chain is imported into the preview, PrepareGroups builds
                        // _extendView from it, and the data tree is grouped by that tree.
                        dov.Data.Nodes.Clear();
                        XmlNode simpleViewNode = rootNode.SelectSingleNode("simpleView");
                        if (simpleViewNode == null)
                        {
                            throw new Exception(dot.DOT_NO_DEF);
                        }

                        TreeView2Xml.Import(ref xd, dov.Data, simpleViewNode);
                        this.PrepareGroups();
                        dod.Tree.SetGroupNodes(_extendView);
                        break;
                    case DataOrganizationViewType.Extend:
                        // Extend: the group tree is imported into _extendView and cloned into the
                        // preview; the selector is moved to its second entry and locked, as in
                        // ChangeView.
                        dod.Tree.Nodes.Clear();
                        _extendView.Nodes.Clear();
                        XmlNode extendViewNode = rootNode.SelectSingleNode("extendView");
                        if (extendViewNode == null)
                        {
                            throw new Exception(dot.DOT_NO_DEF);
                        }

                        dod.ViewTypeContiner.SelectedIndex = 1;
                        dod.ViewTypeContiner.Enabled = false;
                        TreeView2Xml.Import(ref xd, _extendView, extendViewNode);
                        AssignExtendViewToControl();
                        dod.Tree.SetGroupNodes(_extendView);
                        break;
                }

                XmlNode filtersEl = rootNode.SelectSingleNode("filters");
                if (filtersEl != null)
                {
                    // Imported filters are added to those already in filtrCollection, and each
                    // filter's children are read by position as name, value and operation.
                    foreach (XmlNode filterNode in filtersEl.ChildNodes)
                    {
                        SingleFiltrOperation sfo = new SingleFiltrOperation();
                        sfo.ColumnName = filterNode.ChildNodes[0].InnerText;
                        sfo.ColumnValue = filterNode.ChildNodes[2].InnerText;
                        sfo.Operation = (FiltrOperation)Enum.Parse(typeof(FiltrOperation), filterNode.ChildNodes[1].InnerText);
                        this.filtrCollection.Add(sfo);
                    }

                    // Runs only when a filters element exists; ImportGroupSettings is reached from
                    // OnToolStripMessage after its check that _mm is set.
                    this.RunPlugin(_mm.ProgramDataSet);
                }
            }
        }

        /// <summary>
        /// Clones each TreeNodeEx root so that edits in the preview leave _extendView unchanged;
        /// other root nodes are skipped.
        /// </summary>
        private void AssignExtendViewToControl()
        {
            dov.Data.Nodes.Clear();
            foreach (TreeNode tn in _extendView.Nodes)
            {
                if (tn is TreeNodeEx)
                {
                    dov.Data.Nodes.Add((TreeNodeEx)tn.Clone());
                }
            }
        }

        /// <summary>
        /// Marks red every data-tree node whose label contains RelationTo, ": " and the row's
        /// RelationFrom value. RelationTo Code with value X1 searches for "Code: X1", which also
        /// matches "Code: X10" because matching is by substring. clearBack is false, so search
        /// highlights stay.
        /// </summary>
        private void SelectUnknowElement(Task currentTask)
        {
            if (this._mm == null)
                return;

            if (_mm.ProgramDataSet.Tables[nTbl] == null)
                return;

            foreach (DataRow el in _mm.ProgramDataSet.Tables[nTbl].Rows)
            {
                MarkNodes(dod.Tree.Nodes, currentTask.RelationTo + ": " + el[currentTask.RelationFrom], System.Drawing.Color.Red, false);
            }
        }

        /// <summary>
        /// Metoda odpowiedzialna za wyszukiwanie w wezłach drzewa
        /// naziwy danych wywołujących tłumaczenie błędu i oznaczenie
        /// ich w drzewie kolorami.
        /// </summary>
        /// <param name="nodes">Kolekcja wezłow/node'ów w drzewie TreeView</param>
        /// <param name="search">Nazwa węzła do algorytmu przeszukiwania</param>
        /// <param name="markColor">Kolor wezła</param>
        /// <param name="clearBack">Porządkowanie</param>
        public void MarkNodes(TreeNodeCollection nodes, string search, Color markColor, bool clearBack)
        {
            // Matching is a case-insensitive substring test, and every node's children are visited
            // whether or not the node matched.
            Boolean subStates = false;
            foreach (TreeNode node in nodes)
            {
                subStates = false;
                subStates = node.Text.ToLower().Contains(search.ToLower());
                if (subStates)
                {
                    // An empty search matches every node because any text contains the empty
                    // string; empty and single-space searches colour nothing and, with clearBack,
                    // reset backgrounds instead.
                    if (search != "" && search != " ")
                    {
                        node.BackColor = markColor;
                        MarkNodes(node.Nodes, search, markColor,clearBack);
                    }
                    else
                    {
                        if (clearBack)
                            node.BackColor = Color.Empty;
                        MarkNodes(node.Nodes, search, markColor,clearBack);
                    }
                }
                else
                {
                    // Non-matching nodes lose their highlight only when clearBack is set, which is
                    // how a search pass removes old aqua marks.
                    if (clearBack)
                        node.BackColor = Color.Empty;
                    MarkNodes(node.Nodes, search, markColor,clearBack);
                }
            }
        }
    }
}
