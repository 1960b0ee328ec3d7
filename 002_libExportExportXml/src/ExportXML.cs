/*
 * Provides an export plugin that writes the program's data set to an XML file the user chooses. A
 * menu click needs the manager given to SetParentModuleMenager. RunPlugin then checks that the
 * three required tables are present, asks for a path in a save dialog, and hands the data set and
 * path to an Xml2DataSet converter. The translation object is registered under "ExportXML" when
 * the plugin is built, and the menu is relabelled each time its translation finishes changing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using libCore.Attributes;
using libCore.DataSources;
using libCore.Interfaces;
using libCore.Modules;
using libCore.Settings;
using System.Data;

namespace libExport.ExportXml
{
    [Author("Jan Kowalski")]
    [ModuleType(ModuleTypeEnum.Export)]
    [CreationDate("2009-01-12")]
    [ModuleDescription("ExportDataFromDataSetToXml","Export xml file from database")]
    [ModuleVisble(ModuleVisibleType.BuildInEnableIfNeeded)]
    [ModuleVisibleComponents(ModuleVisibleComponentsType.None)] 
    public class ExportXML : IExportPlugin
    {
        /// <summary>
        /// Set only through SetParentModuleMenager; while it is null, a menu click shows a message
        /// instead of exporting.
        /// </summary>
        private ModuleMenager _mm;
        /// <summary>
        /// Every name here must exist as a table in the data set, otherwise both RunPlugin
        /// overloads stop with the no-data message.
        /// </summary>
        private string[] usedTable = { "planit/KOLUMNY", "dtResult", "planit/DANE_NAGLOWKOWE", };
        ToolStripMenuItem menu = new ToolStripMenuItem("Export XML");
        ExportXMLTranslation ext = new ExportXMLTranslation();
        private string _label = "Export XML";


        public ExportXML()
        {
            menu.Click += new EventHandler(OnMenuClick);
            ext.EndChangeTranslation += new EventHandler(OnEndChangeTranslation);

            ProgramSettings.Translation["ExportXML"] = ext;
        }

        void OnEndChangeTranslation(object sender, EventArgs e)
        {
            menu.Text = ext.CXT_EXPORT_MENU_LABEL;
        }

        void OnMenuClick(object sender, EventArgs e)
        {
            // With a manager but a null data set, the click does nothing and shows no message.
            if (_mm == null)
            {
                MessageBox.Show(ext.CXT_NO_REQUIED_DATA);
                return;
            }

            if (_mm.ProgramDataSet != null)
                RunPlugin(_mm.ProgramDataSet);
        }



        #region IModulePlugin Members

        public ToolStripItem StatusStrip
        {
            get { return null; }
        }

        #endregion

        #region IModule Members


        public string[] SupportedFiles
        {
            get
            {
                // A single filter entry, read by index 0 when the save dialog is set up.
                return new string[]
                {
                      "Xml files (*.xml)|*.xml",
                };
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


        public Image Icon
        {
            get { return null; }
        }


        #endregion

        #region IExportPlugin Members

        public bool NeedLicense
        {
            get { return false; }
        }


        public Control Control
        {
            get { return null; }
        }

        public Control ControlView
        {
            get { return null; }
        }


        #endregion


        #region IExportPlugin Members


        public ToolStripMenuItem Menu
        {
            get { return menu; }
        }

        /// <summary>
        /// The interactive path: if the user cancels the dialog, nothing is exported and the dialog
        /// is still disposed.
        /// </summary>
        public void RunPlugin(DataSet ds)
        {
            if (!CheckTables(ds))
            {
                ShowErrorMessage(ext.CXT_NO_DATA);
                return;
            }

            SaveFileDialog dlgFile = new SaveFileDialog();

            dlgFile.Filter = SupportedFiles[0];
            dlgFile.FilterIndex = 0;
            if (dlgFile.ShowDialog() == DialogResult.OK)
                RunPlugin(ds, dlgFile.FileName);
            dlgFile.Dispose();
        }

        private bool CheckTables(DataSet ds)
        {
            // Returns false at the first missing name; for example, a data set holding only
            // "dtResult" fails on "planit/KOLUMNY".
            foreach (string item in usedTable)
            {
                // The data set to export is checked, so ds passed in directly needs no module manager.
                if (ds.Tables[item] == null)
                    return false;
            }
            return true;
        }

        private void ShowErrorMessage(string message)
        {
            MessageBox.Show(message);
        }


        /// <summary>
        /// Checks the tables again because callers may call this overload directly, without the
        /// dialog path.
        /// </summary>
        public void RunPlugin(DataSet ds, string path)
        {
            if (!CheckTables(ds))
            {
                ShowErrorMessage(ext.CXT_NO_DATA);
                return;
            }

            Xml2DataSet converter = new Xml2DataSet();
            converter.DestinationObject = ds;
            converter.SourceObject = path;
            converter.ExportData(true);

        }

        #endregion

        #region IModule Members


        /// <summary>
        /// Must be called before the menu can export anything.
        /// </summary>
        public void SetParentModuleMenager(ModuleMenager mm)
        {
            _mm = mm;
        }

        #endregion
    }
}
