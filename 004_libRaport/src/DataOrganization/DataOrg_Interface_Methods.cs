/*
 * Implements the plugin interface: fixed metadata, the two controls, and RunPlugin, which rebuilds
 * the data shown in the data tree. RunPlugin loads the default task and lets it process the
 * required table. It then stores the working copy and the new-data table in the dataset, applies
 * filters, binds the result to the data tree, and restores search marks, red marks and grouping.
 * Once a module manager is set, any collection change involving the used table calls RunPlugin.
 */
using System;
using System.ComponentModel;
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
using System.Collections.Generic;
using libRaport.Properties;
using System.Drawing.Drawing2D;
using libCore.Settings;
using libCore.Attributes;

namespace libRaport.DataOrganization
{
    public partial class DataOrg
    {

        public ToolStripItem StatusStrip
        {
            get { return null; }
        }

        public void RunPlugin(DataSet ds)
        {
            RunPlugin(ds, false);
        }

        public void RunPlugin(DataSet ds, bool forceRun)
        {
            // Name of the main database table passed to Task.Process, read from the General
            // settings.
            String dbn = libCore.Settings.ProgramSettings.Data["General"]["MainDatabaseName"].ToString();
            if (_mm != null)
            {
                // The manager's dataset takes precedence over the argument.
                ds = _mm.ProgramDataSet;
            }

            // After SetParentModuleMenager, _usedTable equals requireTableData, so this check also
            // guards the Copy below.
            if (ds.Tables[_usedTable] == null)
            {
                return;
            }

            if (ds.Tables[nTbl] == null)
            {
                ds.Tables.Add(new System.Data.DataTable(nTbl));
            }

            if (ds.Tables.Contains(_filterTable))
                ds.Tables.Remove(_filterTable);

            System.Data.DataTable newDT = null;

            // The task is loaded again on every run from the default task file and task name in
            // settings; a failed load throws with a translated message.
            _currentTask = Task.LoadTaskFromFile(
                                    libCore.Settings.ProgramSettings.Data.GetFileName(ProgramSettings.Data["General"]["DefaultTaskFile"].ToString()),
                                    libCore.Settings.ProgramSettings.Data["General"]["DefaultTask"].ToString());
            if (_currentTask == null)
            {
                throw new Exception(dot.DOT_CANNOT_READ_TASK_DATA);
            }

            // Task.Process receives the main table, the required table and this renamed copy; its
            // result becomes dtNewData, whose rows SelectUnknowElement marks red.
            System.Data.DataTable rt = ds.Tables[requireTableData].Copy();
            rt.TableName = rTbl;

            System.Data.DataTable ndt = _currentTask.Process(ds.Tables[dbn], ds.Tables[requireTableData], rt);
            ndt.TableName = nTbl;

            // Removing by name first keeps one table of each name in the dataset.
            if (ds.Tables.Contains(rTbl))
                ds.Tables.Remove(rTbl);
            ds.Tables.Add(rt);

            if (ds.Tables.Contains(nTbl))
                ds.Tables.Remove(nTbl);
            ds.Tables.Add(ndt);

            // Wykonanie filtrów
            if (filtrCollection.Count > 0 || filtrCollection.ShowOnlyNew)
                newDT = filtrCollection.ApplyFilter(rt, ds.Tables[nTbl],_currentTask, _filterTable);
            else
                newDT = rt.Copy();

            // Without filters and without ShowOnlyNew, the data tree shows a plain copy of the
            // working table.
            newDT.TableName = _filterTable;

            if (ds.Tables.Contains(newDT.TableName))
                ds.Tables.Remove(newDT);

            ds.Tables.Add(newDT);
            dod.Tree.DataSource = newDT;

            // Marks are redone because the data tree was just rebound.
            if (dod.SearchText.Trim().Length != 0)
                MarkNodes(dod.Tree.Nodes, dod.SearchText.Trim(), System.Drawing.Color.Aqua,true);
            SelectUnknowElement(_currentTask);

            // Grouping is applied again only when a preview definition exists.
            if (dov.Data.Nodes.Count > 0)
            {
                switch(_typeView)
                {
                    case DataOrganizationViewType.Simple:
                        // Rebuilt from the chain, so every value of the new data gets all levels.
                        PrepareGroups();
                        break;
                    case DataOrganizationViewType.Extend:
                        dod.Tree.SetGroupNodes(dov.Data);
                        break;
                }
            }
        }

        public string Version
        {
            get { return "1.0.0.1"; }
        }

        public string ModuleLabel
        {
            get { return _label; }
        }

        public bool NeedLicense
        {
            get { return false; }
        }

        public Control Control
        {
            get { return dod; }
        }

        public Control ControlView
        {
            get { return dov; }
        }

        public ToolStripMenuItem Menu
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// From here on, RunPlugin and the toolbar look for the required source table, and table
        /// changes in the manager's dataset rerun the plugin.
        /// </summary>
        public void SetParentModuleMenager(ModuleMenager mm)
        {
            _mm = mm;
            _usedTable = "planit/DANE";
            _mm.ProgramDataSet.Tables.CollectionChanged += new CollectionChangeEventHandler(Tables_CollectionChanged);
            dov.OrgToParent = mm.ProgramDataSet;
        }

        /// <summary>
        /// RunPlugin only adds and removes tables named dtResult, dtNewData and filterTable, which
        /// never match the used table, so the runs it causes do not trigger this handler again.
        /// </summary>
        private void Tables_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {   
            if(_mm == null)
                return;

            DataTable table = ((DataTable)e.Element);
            if (table.TableName == _usedTable)
                RunPlugin(_mm.ProgramDataSet);
                
        }
    }
    
}
