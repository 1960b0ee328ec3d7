using System;
using System.Windows.Forms;
using libCore.Attributes;
using libCore.Interfaces;
using libCore.Modules;
using System.Drawing;
using libCore.Settings;
using libCore.Translation;
using System.Data.Common;
using libCore.DataSources;
using System.Data;
using System.Xml;

namespace libImport.ImportXml
{
    /// <summary>
    /// Plugin do importowania danych z xmla
    /// </summary>
    [CreationDate("2009-01-06")]
    [Author("Jan Kowalski")]
    [ModuleVisble(ModuleVisibleType.MenuItem)]
    [ModuleType(ModuleTypeEnum.ImportPlugin)]
    [ModuleVisibleComponents(ModuleVisibleComponentsType.OtherComponent)]
    [ModuleDescription("ImportDataFromSeltetorToDataSetByXML", "Import xml file to database")]
    public class ImportXML : IImportPlugin
    {
        private ModuleMenager _mm;
        /// <summary>
        /// The initial text shows until the first translation change raises EndChangeTranslation,
        /// after which it is replaced by the translated label.
        /// </summary>
        private ToolStripMenuItem menu = new ToolStripMenuItem("Import XML");
        ImportXMLTranslation ixt = new ImportXMLTranslation();
        /// <summary>
        /// ModuleLabel returns this fixed value and is not updated when the language changes,
        /// unlike the menu text.
        /// </summary>
        private string _label = "Import XML";

        public ImportXML()
        {
            menu.Click += OnMenuClick;
            ixt.EndChangeTranslation += OnEndChangeTranslation;
            // Registering under the key "ImportXML" must match the program name used in this
            // translation's XPath, or the texts will not be found.
            ProgramSettings.Translation["ImportXML"] = ixt;
        }

        private void OnEndChangeTranslation(object sender, EventArgs e)
        {
            // ponowna aktualizacja etykiety menu za każdym razem gdy zmianie ulegnie język
            menu.Text = ixt.IXT_IMPORT_MENU_LABEL;
        }

        private void OnMenuClick(object sender, EventArgs e)
        {
            // The manager is set only through SetParentModuleMenager, so a click before that call
            // shows a warning instead of importing.
            if (_mm == null)
            {
                MessageBox.Show(ixt.IXT_NO_REQUIED_DATA);
                return;
            }

            // With a manager but no data set, the click does nothing and gives the user no
            // message.
            if (_mm.ProgramDataSet != null)
            {
                RunPlugin(_mm.ProgramDataSet);
            }
        }

        #region niewykorzystywane zmienne
        /// <summary>
        /// Gets the strip.
        /// </summary>
        /// <value>The strip.</value>
        public ToolStripItem StatusStrip
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region Gettery

        /// <summary>
        /// Gets the supported files.
        /// </summary>
        /// <value>The supported files.</value>
        public string[] SupportedFiles
        {
            // pierwszy element jest brany jako maska w dialogu otwarcia
            get { return new string[] { "Xml files (*.xml)|*.xml" }; }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version
        {
            get { return "1.0.0.1"; }
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public string ModuleLabel
        {
            get { return _label; }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>The icon.</value>
        public Image Icon
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <value>The control.</value>
        public Control Control
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the need license.
        /// </summary>
        /// <value>The need license.</value>
        public bool NeedLicense
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the control view.
        /// </summary>
        /// <value>The control view.</value>
        public Control ControlView
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the menu.
        /// </summary>
        /// <value>The menu.</value>
        public ToolStripMenuItem Menu
        {
            get { return menu; }
        }

        #endregion

        /// <summary>
        /// Uruchamia plugin
        /// </summary>
        public void RunPlugin(DataSet ds)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            // Only the first entry of SupportedFiles is used as the dialog filter, so any extra
            // masks added later would be ignored.
            ofd.Filter = SupportedFiles[0];
            ofd.FilterIndex = 0;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                ofd.Dispose();
                return;
            }

            // Cancelling the dialog returns early, so the data set is left untouched.
            RunPlugin(ds, ofd.FileName);
            ofd.Dispose();
        }

        /// <summary>
        /// Runs the plugin.
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <param name="path">The path.</param>
        public void RunPlugin(DataSet ds, string path)
        {
            // A new converter is created for every import, so no state is carried over from an
            // earlier import.
            Xml2DataSet xds = new Xml2DataSet();

            xds.DestinationObject = ds;
            xds.SourceObject = path;
            // Both the destination and the source must be set before converting.
            xds.ConvertData();
        }

        public void SetParentModuleMenager(ModuleMenager mm)
        {
            _mm = mm;
        }
    }
}
