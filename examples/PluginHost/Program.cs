/*
 * Builds a Windows Forms window that hosts plug-ins. The constructor reads the settings and
 * MainTable.xml from the startup folder into one DataSet and publishes it as
 * GlobalAccessVeriable.ProgramDatabase before Menager loads the modules. That same DataSet feeds
 * the Data tab's grid and is passed to every database plug-in when it runs. Each loaded module
 * from the importer, exporter and database-plugin lists gets an entry under Plug-ins. Its own menu
 * and status item are added to the window's strips, and it gets a tab when it brings controls.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using libCore.Interfaces;
using libCore.Modules;
using libCore.Settings;

namespace PluginHost
{
    /// <summary>
    /// The host's part for the plug-ins: settings, program database, ModuleMenager, and each
    /// loaded plug-in's menu, status item and controls.
    /// </summary>
    public class HostForm : Form
    {
        public ModuleMenager Menager = new ModuleMenager();

        public HostForm()
        {
            Text = "PluginHost";
            Width = 900;
            Height = 600;

            // Settings, then the main table named by General/MainDatabaseName, before the plug-ins
            // are created: their constructors and SetParentModuleMenager read both.
            ProgramSettings.LoadData(Path.Combine(Application.StartupPath, "PluginHost.settings.xml"));
            ProgramSettings.Data.SearchPath.Add(Application.StartupPath);
            DataSet ds = new DataSet("ProgramDatabase");
            ds.ReadXml(Path.Combine(Application.StartupPath, "MainTable.xml"));
            // Tables[0] is the first table read from MainTable.xml; the file must hold at least
            // one, or this line throws before any plug-in loads.
            ds.Tables[0].TableName = ProgramSettings.Data["General"]["MainDatabaseName"].ToString();
            GlobalAccessVeriable.ProgramDatabase = ds;
            Menager.LoadModule();

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem plugins = new ToolStripMenuItem("Plug-ins");
            menu.Items.Add(plugins);
            StatusStrip status = new StatusStrip();
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            DataGrid data = new DataGrid();
            data.Dock = DockStyle.Fill;
            // Bound to the whole DataSet, the grid lists its tables; a plug-in run from the menu
            // gets this same ds, so its changes show here.
            data.DataSource = ds;
            tabs.TabPages.Add("Data");
            tabs.TabPages[0].Controls.Add(data);

            // The lists are walked in this order, so entries and tabs appear importers first,
            // exporters next and database plug-ins last.
            foreach (ModuleCollection list in new ModuleCollection[] { Menager.Importers, Menager.Exporters, Menager.DatabasePlugins })
            {
                foreach (SingleModule m in list)
                {
                    IModuleBase p = m.Instance;
                    ToolStripMenuItem item = new ToolStripMenuItem(string.Format("{0} ({1}, {2})", p.ModuleLabel, m.ModuleName, m.ModuleType));
                    plugins.DropDownItems.Add(item);
                    if (p.Menu != null)
                        menu.Items.Add(p.Menu);
                    if (p.StatusStrip != null)
                        status.Items.Add(p.StatusStrip);
                    // Only database plug-ins get a click handler; the entries of the others do
                    // nothing when clicked.
                    if (p is IDatabasePlugin)
                    {
                        IDatabasePlugin db = (IDatabasePlugin)p;
                        // db is declared inside the loop, so each handler keeps its own plug-in
                        // rather than the last one loaded.
                        item.Click += delegate { db.RunPlugin(ds, true); };
                    }
                    // A tab is made when either control exists; the panel of a missing one stays
                    // empty.
                    if (p.ControlView != null || p.Control != null)
                    {
                        SplitContainer split = new SplitContainer();
                        split.Dock = DockStyle.Fill;
                        if (p.ControlView != null)
                        {
                            p.ControlView.Dock = DockStyle.Fill;
                            split.Panel1.Controls.Add(p.ControlView);
                        }
                        if (p.Control != null)
                        {
                            p.Control.Dock = DockStyle.Fill;
                            split.Panel2.Controls.Add(p.Control);
                        }
                        TabPage page = new TabPage(p.ModuleLabel);
                        page.Controls.Add(split);
                        tabs.TabPages.Add(page);
                    }
                }
            }

            // The Fill-docked tabs go in first so that they are docked last, taking the room the
            // status strip and menu leave.
            Controls.Add(tabs);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new HostForm());
        }
    }
}
