/*
 * Settings dialog for the wizard. On load it translates its captions through SettingsProgram.Trans
 * ids 401 to 411, then fills the fields from two INI files: the unit from the config INI, and the
 * rest from a wizard INI whose file name is stored under [IniFiles] inPreflist. Saving writes
 * every field back and closes with OK.
 */
using System;
using System.Windows.Forms;
using Dalmerio;
using libCore;
using UtilityCrService;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using System.Resources;
namespace UniversalMod
{
	public partial class Ustawienia : Form
	{
        /// <summary>
        /// Wizard INI opened in Ustawienia_Load; it stays null until the form has loaded.
        /// </summary>
        public CIni inini;
        public string inIniFilename;
		public Ustawienia()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
		}
		
		void TypeDefBtnClose_Click(object sender, EventArgs e)
		{
            // The unit goes to the config INI, while the other fields go to the wizard INI.
            new CIni(SettingsProgram.iniFileName).WriteValue("General", "Jednostka", jednostka_combo.Text, true);
            inini.WriteValue("General", "AppName", nazwaKreatora_textbox.Text, true);
            // The two size boxes are stored as one pair of quoted values, so 800 and 600 are
            // written as "800","600". The load step reads them back with indexes 1 and 2.
            inini.WriteValue("General", "AppSize", "\"" + RozmiarKreatora_textbox.Text + "\",\""+RozmiarKreatora2_textbox.Text +"\"", false);
            inini.WriteValue("General", "LabelSize", RozmiarLabela_textbox.Text, true);
            inini.WriteValue("General", "ControlSize", RozmiarKontrolekmName_textbox.Text, true);
            inini.WriteValue("General", "TypePanelSize", RozmiarPanelaTypow_textbox.Text, true);
            inini.WriteValue("General", "TypeBitmapSize", "\"" + RozmiarBitmap_textbox.Text + "\",\"" + RozmiarBitmap2_textbox.Text +"\"", false);

            this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Closes without writing anything; a dialog closed with no DialogResult set returns Cancel
		/// from ShowDialog.
		/// </summary>
		void button2_Click(object sender, EventArgs e)
		{
         
            this.Close();
		}
		
		void Ustawienia_Load(object sender, EventArgs e)
		{
            this.Text = SettingsProgram.Trans[401];
            groupBox1.Text = SettingsProgram.Trans[402];
            AddParametr_typParametru_labe.Text = SettingsProgram.Trans[403];
            AddParametr_wpisIni_label.Text = SettingsProgram.Trans[404];
            AddParametr_etykieta_label.Text = SettingsProgram.Trans[405];
            label1.Text = SettingsProgram.Trans[406];
            label2.Text = SettingsProgram.Trans[407];
            label6.Text = SettingsProgram.Trans[408];
            label3.Text = SettingsProgram.Trans[409];
            TypeDefBtnClose.Text = SettingsProgram.Trans[410];
            button2.Text = SettingsProgram.Trans[411];
            CIni ini = new CIni(SettingsProgram.iniFileName);
            inIniFilename = ini.ReadValue("IniFiles", "inPreflist", 1);
            // The wizard INI name from the config is taken relative to the program folder.
            inini = new CIni(Application.StartupPath+"\\"+inIniFilename);
            jednostka_combo.Text = ini.ReadValue("General", "Jednostka", 1);
            nazwaKreatora_textbox.Text = inini.ReadValue("General", "AppName", 1);
            RozmiarKreatora_textbox.Text = inini.ReadValue("General", "AppSize", 1);
            RozmiarKreatora2_textbox.Text = inini.ReadValue("General", "AppSize",2);
            RozmiarLabela_textbox.Text = inini.ReadValue("General", "LabelSize", 1);
            RozmiarKontrolekmName_textbox.Text = inini.ReadValue("General", "ControlSize", 1);
            RozmiarPanelaTypow_textbox.Text = inini.ReadValue("General", "TypePanelSize", 1);
            RozmiarBitmap_textbox.Text = inini.ReadValue("General", "TypeBitmapSize", 1);
            RozmiarBitmap2_textbox.Text = inini.ReadValue("General", "TypeBitmapSize", 2);
		}
	}
}
