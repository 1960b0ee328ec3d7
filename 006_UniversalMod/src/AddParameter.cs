/*
 * A dialog that creates, edits or deletes one parameter entry in a section of an INI file whose
 * name is read from the main settings INI. The constructor only stores the mode, section and key.
 * Load translates the captions, opens the INI, fills the fields from the existing entry in Edit
 * and Del, and lists the templates from the Szablony section. Save writes all ten fields as one
 * quoted, comma-separated value, and Delete removes the key. Choosing a type fills empty fields
 * with defaults, and choosing a template copies its fields in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dalmerio;
using ProgramUtility;

namespace UniversalMod
{
    public partial class AddParameter : Form
    {
        #region zmienne
        /// <summary>
        /// Created in Load from the file named in the main settings INI, so it is null until Load
        /// has run. Save, Delete and template selection all depend on that order.
        /// </summary>
        public CIni inini;
        public String nazwaSekcji = "";
        public string nazwaWpisu = "";
        public string inIniFilename = "";
        /// <summary>
        /// Compared against "New", "Edit" and "Del" in Load and Save; with any other value Save
        /// closes with OK without writing anything.
        /// </summary>
        public string mode = "";
        
        #endregion zmienne
        /// <summary>
        /// Nothing is read here; the INI is opened and the fields are filled only when the Load
        /// event fires.
        /// </summary>
        public AddParameter(String typ, String sekcja, String wpis)
        {
            nazwaSekcji = sekcja;
            nazwaWpisu = wpis;
            mode = typ;
            InitializeComponent();
        }
        #region Zdarzenia

        private void TypeDefBtnClose_Click(object sender, EventArgs e)
        {
            // Only New and Edit write; in Del mode Load hides this button and shows the delete
            // button at the same position instead.
            if (mode == "New"|mode=="Edit")
            {
               string strWpisIni=AddParametr_wpisIni_textbox.Text;
               string strEtykieta=AddParametr_etykieta_textbox.Text;
               string strTyp=AddParametr_combo.Text;
               string strParDodatkowe=AddParametr_default_textbox.Text;
               string strWstawNazwa=AddParametr_paramName_textbox.Text;
               string strStoreID=AddParametr_storeID_textbox.Text;
               string strToolTipHeader=AddParametr_TextToolTipHeader.Text;
               string strToolTipText=AddParametr_TextToolTip.Text;
               string strNazwaGrafiki=TypDefFormTextTTBitmapa.Text;
               string strReguly = AddParametr_regWstawienia_textbox.Text;
               string strAction = AddParametr_actionCombo.Text;
               // The placeholder caption set in the designer counts as no action, so it is never
               // stored as field 10.
               if (strAction == "--Wybierz--" || strAction == "---Wybierz---") strAction = "";

               // The key is the text in the key box, and in Edit it is read-only, so the existing
               // key is overwritten. The value holds ten quoted fields in the order Load reads as
               // indices 1 to 10. For example, label A, type Numeric and default 1^10 begin the
               // value with "A","Numeric","1^10".
               inini.WriteValue(nazwaSekcji, strWpisIni, "\"" + strEtykieta + "\",\"" + strTyp + "\",\"" + strParDodatkowe + "\",\"" + strWstawNazwa + "\",\"" + strStoreID + "\",\"" + strToolTipHeader + "\",\"" + strToolTipText + "\",\"" + strNazwaGrafiki + "\",\"" + strReguly + "\",\"" + strAction + "\"", false);
            }

            // OK is returned whether or not anything was written.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Both combo boxes share this handler, so changing the action also runs it, but it always
        /// tests the type box. Only empty fields are filled and typed values are kept. For example,
        /// choosing Numeric with all fields blank gives key Numeric_1, label "Nowy parametr typu
        /// Numeric", default 1^10, name {Numeric_1};{Numeric_2} and store id 0.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AddParametr_combo.Text != "---Wybierz---")
            {                                                
               if (AddParametr_wpisIni_textbox.Text == "") AddParametr_wpisIni_textbox.Text = AddParametr_combo.Text + "_1";
               if (AddParametr_etykieta_textbox.Text == "") AddParametr_etykieta_textbox.Text = "Nowy parametr typu " + AddParametr_combo.Text;
               // Only Numeric, NumericDecimal, Lista, ListaEd, CheckBox and PictureBox get a
               // non-empty default; every other type leaves the field empty.
               if (AddParametr_default_textbox.Text == "")
               {
                   
                       if (AddParametr_combo.Text == "TextBoxDefault") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "TextBoxDefaultRO") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "TextBoxDefaultROHidden") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "TextBox") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "TextBoxRO") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "Numeric") AddParametr_default_textbox.Text = "1^10";
                       if (AddParametr_combo.Text == "NumericDecimal") AddParametr_default_textbox.Text = "1^10";
                       if (AddParametr_combo.Text == "Lista") AddParametr_default_textbox.Text = "^";
                       if (AddParametr_combo.Text == "ListaEd") AddParametr_default_textbox.Text = "^";
                       if (AddParametr_combo.Text == "CheckBox") AddParametr_default_textbox.Text = "123";
                       if (AddParametr_combo.Text == "String") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "StringBar1") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "StringBar2") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "PictureBox") AddParametr_default_textbox.Text = "100;100;Grafika\\none.jpg";
                       if (AddParametr_combo.Text == "MathButton") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "RefreshButton") AddParametr_default_textbox.Text = "" ;
                       if (AddParametr_combo.Text == "MathTextBoxRO") AddParametr_default_textbox.Text = "";
                       if (AddParametr_combo.Text == "MathTextBoxROHidden") AddParametr_default_textbox.Text = "";                       
                       
                   
               }               
               if (AddParametr_paramName_textbox.Text == "") AddParametr_paramName_textbox.Text = "{" + AddParametr_combo.Text + "_1};{" + AddParametr_combo.Text + "_2}";
               if (AddParametr_storeID_textbox.Text == "") AddParametr_storeID_textbox.Text = "0";
               if (AddParametr_TextToolTipHeader.Text == "") AddParametr_TextToolTipHeader.Text = "";
               if (AddParametr_TextToolTip.Text == "") AddParametr_TextToolTip.Text = "";               
               if (AddParametr_regWstawienia_textbox.Text == "") AddParametr_regWstawienia_textbox.Text = "";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog leaves both the preview and the stored path unchanged.
            if (AddParameter_FormOpenFile.ShowDialog() != DialogResult.OK) return;
            String wybranaSciezka = AddParameter_FormOpenFile.FileName.ToString();
            String startupPath = Application.StartupPath.ToString();
            // The preview switches to the chosen file before the folder check runs, so it shows
            // the file even when the path is rejected.
            TypDefFormTTBitmapa.ImageLocation = wybranaSciezka;

            if (wybranaSciezka.ToLower().StartsWith(startupPath.ToLower() + System.IO.Path.DirectorySeparatorChar) == true)
            {
                // The stored image path is relative, so Load can rebuild it from StartupPath. For
                // example, with StartupPath C:\App, the file C:\App\Grafika\a.jpg becomes
                // Grafika\a.jpg. The prefix test ignores case.
                wybranaSciezka = wybranaSciezka.Remove(0, (Application.StartupPath + "\\").Length);
                TypDefFormTextTTBitmapa.Text = wybranaSciezka;
            }
            else
            {
                // The text box keeps its previous value here, so Save does not store the chosen
                // file.
                MessageBox.Show("Ścieżka do pliku musi być relatywna. Plik musi się znajdować w podfolderze");
            }
        }

        private void AddParameter_Load(object sender, EventArgs e)
        {
            // The Polish captions from the designer are replaced by entries from the shared
            // translation table.
            this.Text = SettingsProgram.Trans[601];
            groupBox1.Text = SettingsProgram.Trans[602];

            AddParametr_typParametru_labe.Text = SettingsProgram.Trans[603];
            AddParametr_wpisIni_label.Text = SettingsProgram.Trans[604];
            AddParametr_etykieta_label.Text = SettingsProgram.Trans[605];
            label1.Text = SettingsProgram.Trans[606];
            label2.Text = SettingsProgram.Trans[607];
            label6.Text = SettingsProgram.Trans[608];
            label3.Text = SettingsProgram.Trans[609];
            label5.Text = SettingsProgram.Trans[610];
            label4.Text = SettingsProgram.Trans[611];
            label7.Text = SettingsProgram.Trans[612];
            label8.Text = SettingsProgram.Trans[613];
            TypeDefBtnClose.Text = SettingsProgram.Trans[614];
            button2.Text = SettingsProgram.Trans[615];
            TypeDefBtnDel.Text = SettingsProgram.Trans[616];
            groupBox2.Text = SettingsProgram.Trans[617];
            //odczytaj wartości
            CIni iniGlowny = new CIni(SettingsProgram.iniFileName);
            // The parameter INI's file name is the first field of IniFiles/inPreflist in the main
            // settings, and it is resolved against the startup folder.
            inIniFilename = iniGlowny.ReadValue("IniFiles", "inPreflist", 1);
            inini = new CIni(Application.StartupPath + "\\" + inIniFilename);
            // Set before any ReadValue or ReadKeys call on this file.
            inini.BufferLen = 32767;

            if (mode == "New")
            {
                TypeDefBtnDel.Visible = false;
                TypeDefBtnClose.Visible = true;
                
            }
            if (mode == "Edit")
            {
                TypeDefBtnDel.Visible = false;
                TypeDefBtnClose.Visible = true;
                AddParametr_wpisIni_textbox.Text = nazwaWpisu;
                // With the key locked, template selection cannot replace it and Save overwrites
                // the same entry.
                AddParametr_wpisIni_textbox.ReadOnly = true;
                AddParametr_etykieta_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 1);
                // Setting the type text can select a list item and raise the shared type handler,
                // which fills the fields that are still empty. The reads below then overwrite
                // those defaults, so this order keeps the stored values.
                AddParametr_combo.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 2);
                AddParametr_default_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 3);
                AddParametr_paramName_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 4);
                AddParametr_storeID_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 5);
                AddParametr_TextToolTipHeader.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 6);
                AddParametr_TextToolTip.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 7);
                TypDefFormTextTTBitmapa.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu,8);
                AddParametr_regWstawienia_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 9);
                // The action is read only in Edit; the Del branch leaves the action box at its
                // placeholder.
                AddParametr_actionCombo.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 10);

                // The stored image path is relative, so the startup folder is prefixed to show the
                // preview.
                TypDefFormTTBitmapa.ImageLocation = Application.StartupPath + "\\" + TypDefFormTextTTBitmapa.Text;
            }
            if (mode == "Del")
            {
                // Templates are disabled in Del mode so the shown entry cannot be replaced before
                // it is removed.
                addParameter_listBox1.Enabled=false;
                TypeDefBtnDel.Visible = true;
                TypeDefBtnClose.Visible = false;
                AddParametr_wpisIni_textbox.Text = nazwaWpisu;
                AddParametr_wpisIni_textbox.ReadOnly = true;
                AddParametr_etykieta_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 1);
                AddParametr_combo.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 2);
                AddParametr_default_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 3);
                AddParametr_paramName_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 4);
                AddParametr_storeID_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 5);
                AddParametr_TextToolTipHeader.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 6);
                AddParametr_TextToolTip.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu,7);
                TypDefFormTextTTBitmapa.Text = inini.ReadValue(nazwaSekcji,nazwaWpisu, 8);
                AddParametr_regWstawienia_textbox.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 9);
                
                TypDefFormTTBitmapa.ImageLocation = Application.StartupPath + "\\" + TypDefFormTextTTBitmapa.Text;
            }
            //załaduj listę szablonów
            String[] szablony = inini.ReadKeys("Szablony");
            foreach (String szablon in szablony)
            {
                addParameter_listBox1.Items.Add(szablon);
            }
        }

        private void TypeDefBtnDel_Click(object sender, EventArgs e)
        {
            string strWpisIni = AddParametr_wpisIni_textbox.Text;           
            // Only the key is used, and it is read-only here, so the removed entry is the one
            // passed to the constructor.
            inini.RemoveValue(nazwaSekcji, strWpisIni);            
            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion Zdarzenia

        /// <summary>
        /// This handler and the three empty ones below are wired up in InitializeComponent, which
        /// refers to them by name.
        /// </summary>
        private void TypDefFormTTBitmapa_Click(object sender, EventArgs e)
        {
        }       

        private void AddParametr_wpisIni_textbox_TextChanged(object sender, EventArgs e)
        {

        }

        private void AddParametr_wpisIni_label_Click(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Templates are read from the Szablony section. The template's key is copied into the
        /// entry key unless that is read-only (Edit keeps its key), and the action field (index
        /// 10) is not loaded.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            String temp = addParameter_listBox1.SelectedItem.ToString();
            if (!AddParametr_wpisIni_textbox.ReadOnly) AddParametr_wpisIni_textbox.Text=temp;
            // Templates use the same field indices 1 to 9 as the entries that Save writes.
            AddParametr_etykieta_textbox.Text= inini.ReadValue("Szablony", temp, 1);
            AddParametr_combo.Text = inini.ReadValue("Szablony", temp, 2);
            AddParametr_default_textbox.Text = inini.ReadValue("Szablony", temp, 3);
            AddParametr_paramName_textbox.Text = inini.ReadValue("Szablony", temp, 4);
            AddParametr_storeID_textbox.Text = inini.ReadValue("Szablony", temp, 5);
            AddParametr_TextToolTipHeader.Text = inini.ReadValue("Szablony", temp, 6);
            AddParametr_TextToolTip.Text = inini.ReadValue("Szablony", temp, 7);
            TypDefFormTextTTBitmapa.Text = inini.ReadValue("Szablony", temp, 8);
            AddParametr_regWstawienia_textbox.Text = inini.ReadValue("Szablony", temp, 9);

            // As in Load, the relative image path from the template is joined to the startup
            // folder for the preview.
            TypDefFormTTBitmapa.ImageLocation = Application.StartupPath + "\\" + TypDefFormTextTTBitmapa.Text;
        }
    }
}
