/*
 * Edits one entry of a menu ini file whose name is read from the application's settings ini. The
 * constructor only stores the section, key and mode. Load opens the ini, fills the combo with its
 * section names and, in Edit or Del mode, fills the fields from quoted fields 1 to 5 of that
 * entry. Save writes the entry and can seed the linked section plus its Wizards and krok_ entries,
 * while Delete removes the entry and can drop the linked section. Every handler that touches inini
 * relies on Load having created it first.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalmerio;

namespace UniversalMod
{
    public partial class TypDefForm : Form
    {
        /// <summary>
        /// Section and key of the entry being edited or deleted; in New mode the key is instead
        /// built from the combo text.
        /// </summary>
        public string nazwaSekcji;
        public string nazwaWpisu;
        public string inIniFilename;           //nazwa pliku *.ini
        /// <summary>
        /// Expected to be "New", "Edit" or "Del"; Load and the Save handler branch on exact string
        /// matches.
        /// </summary>
        public string mode;
        /// <summary>
        /// Created in Load, so it is null until the form has loaded.
        /// </summary>
        public CIni inini;                 //właściwy plik ini

        /// <summary>
        /// Only stores the arguments; no file is opened until Load runs.
        /// </summary>
        public TypDefForm(string typ, string sekcja, string wpis)
        {
            nazwaSekcji = sekcja;
            nazwaWpisu = wpis;
            mode = typ;
            InitializeComponent();
        }

        /// <summary>
        /// Save handler: writes the entry, then offers to create the section it links to when that
        /// section has no keys yet.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string linkedSection = "";
            string stringKlucz;
            string stringNazwa;
            string stringBitmapa;
            string stringEtykieta;
            string stringToolTip;
            string stringTTBitmapa;

            string[] sectionKeys;

            if (mode == "New")
            {
                stringKlucz = TypDefFormTextIniEntry_combo.Text;
                stringNazwa = TypDefFormTextIniEntry_combo.Text;
                stringBitmapa = TypDefFormTextBitmapa.Text;
                stringEtykieta = TypDefFormTextEtykieta.Text;
                stringToolTip = TypDefFormTextToolTip.Text;
                stringTTBitmapa = TypDefFormTextTTBitmapa.Text;

                // The key is derived from the combo text while field 1 keeps the raw text, e.g.
                // "Moje okno" gives key MOJE_OKNO and first field "Moje okno". The value is five
                // quoted fields joined by commas, in the order Load reads them back.
                inini.WriteValue(nazwaSekcji, stringKlucz.ToUpper().Replace(" ", "_"), "\"" + stringNazwa + "\",\"" + stringBitmapa + "\",\"" + stringEtykieta + "\",\"" + stringToolTip + "\",\"" + stringTTBitmapa + "\"", false);
                // The linked section is the unmodified combo text, not the upper-cased key.
                linkedSection = stringKlucz;
            }
            if (mode == "Edit")
            {
                stringKlucz = TypDefFormTextIniEntry_combo.Text;
                stringNazwa = TypDefFormTextIniEntry_combo.Text;
                stringBitmapa = TypDefFormTextBitmapa.Text;
                stringEtykieta = TypDefFormTextEtykieta.Text;
                stringToolTip = TypDefFormTextToolTip.Text;
                stringTTBitmapa = TypDefFormTextTTBitmapa.Text;

                // Edit keeps the existing key nazwaWpisu and rewrites only its value, so changing
                // the link text never renames the entry. The fields after the fifth (conditions,
                // unit map, door text) are kept as they are.
                string reszta = "";
                // Counts fields by splitting the raw value on commas, e.g. eight fields make the
                // loop copy fields 6, 7 and 8 through the indexed ReadValue.
                int liczbaPol = inini.ReadValue(nazwaSekcji, nazwaWpisu).Split(',').Length;
                for (int i = 6; i <= liczbaPol; i++) reszta += ",\"" + inini.ReadValue(nazwaSekcji, nazwaWpisu, i) + "\"";
                inini.WriteValue(nazwaSekcji, nazwaWpisu, "\"" + stringNazwa + "\",\"" + stringBitmapa + "\",\"" + stringEtykieta + "\",\"" + stringToolTip + "\",\"" + stringTTBitmapa + "\"" + reszta, false);
                linkedSection = stringKlucz;
            }

            //dodajemy tworzenie nowej sekcji z menuButtons o ile na to sekcji nie ma (wszystkie elementy menu muszą mieć swoją)
            sectionKeys = inini.ReadKeys(linkedSection);                 //czytamy co jest
            string firstKey = "";
            // A key list with a single empty name means the linked section holds no entries.
            if (sectionKeys.Length == 1)                 //jak nie ma wpisów
            {
                firstKey = sectionKeys[0];

                if (firstKey == "")                 //na pewno nie ma wpisów
                {
                    // On Yes, a starter parameter entry is written to the linked section and to
                    // NowaDefinicja. The section is also registered under Wizards with a step
                    // section named "krok_" plus the section name, which receives a NowaDefinicja
                    // entry.
                    DialogResult dialogResult = MessageBox.Show(SettingsProgram.Trans[523], SettingsProgram.Trans[522], MessageBoxButtons.YesNo);
                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The same variables are reused to hold the starter entry's five field
                        // values.
                        stringKlucz = "Nowa sekcja parametrów";
                        stringNazwa = "String";
                        stringBitmapa = "12:Bold";
                        stringEtykieta = "{String}";
                        stringToolTip = "0";

                        inini.WriteValue(linkedSection, "NowaSekcja", "\"" + stringKlucz + "\",\"" + stringNazwa + "\",\"" + stringBitmapa + "\",\"" + stringEtykieta + "\",\"" + stringToolTip + "\"", false);

                        inini.WriteValue("Wizards", linkedSection, "\"krok_" + linkedSection + "\",\"\",\"Root\"", false);
                        inini.WriteValue("krok_" + linkedSection, "NowaDefinicja", "\"NowaDefinicja\",\"Grafika\\none.jpg\",\"\"", false);
                        inini.WriteValue("NowaDefinicja", "NowaSekcja", "\"" + stringKlucz + "\",\"" + stringNazwa + "\",\"" + stringBitmapa + "\",\"" + stringEtykieta + "\",\"" + stringToolTip + "\"", false);
                    }
                }

            }
            // OK is returned even when the user declines the starter section, because the entry
            // itself has already been written.
            DialogResult = DialogResult.OK;
            this.Close();
        }



        /// <summary>
        /// Picker for the main bitmap; only files inside the application folder are stored, as a
        /// path relative to it.
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)
        {
            if (TypDefFormOpenFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string wskazanyplik = TypDefFormOpenFile.FileName.ToString();
            string appdir = System.Windows.Forms.Application.StartupPath.ToString();
            // The preview is set before the folder check, so a rejected file still shows while the
            // read-only text field keeps its old path.
            TypDefFormBitmapa.ImageLocation = wskazanyplik;
            // Case-insensitive prefix test that includes the separator, so a sibling folder such
            // as C:\AppX does not match C:\App. Example: C:\App\Grafika\a.jpg is stored as
            // Grafika\a.jpg.
            if (wskazanyplik.ToLower().StartsWith(appdir.ToLower() + System.IO.Path.DirectorySeparatorChar))
            {
                wskazanyplik = wskazanyplik.Remove(0, (System.Windows.Forms.Application.StartupPath + "\\").Length);
                TypDefFormTextBitmapa.Text = wskazanyplik;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(SettingsProgram.Trans[521]);
            }
        }

        /// <summary>
        /// Wired to both picture boxes in the designer; clicking them does nothing.
        /// </summary>
        private void TypDefFormBitmapa_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Translates the captions, opens the menu ini, lists its sections and, for Edit or Del,
        /// loads the entry into the controls.
        /// </summary>
        private void TypDefForm_Load(object sender, EventArgs e)
        {

            //tłumaczenia okna
            this.Text = SettingsProgram.Trans[501];
            groupBox1.Text = SettingsProgram.Trans[501];
            label2.Text = SettingsProgram.Trans[502];             //jest ini
            label1.Text = SettingsProgram.Trans[503];             //jest etykieta
            label5.Text = SettingsProgram.Trans[504];             //jest bitmapa
            label3.Text = SettingsProgram.Trans[505];             //jest tooltip
            label4.Text = SettingsProgram.Trans[506];             //jest ttbitmapa
            TypeDefBtnClose.Text = SettingsProgram.Trans[507];   //OK
            button2.Text = SettingsProgram.Trans[508];        //ANULUJ
            TypeDefBtnDel.Text = SettingsProgram.Trans[509];


            CIni iniSettings = new CIni(SettingsProgram.iniFileName);              //ini aplikacji

            // The menu ini's name is field 1 of inPreflist in the IniFiles section, resolved
            // against the application folder below.
            inIniFilename = iniSettings.ReadValue("IniFiles", "inPreflist", 1);           //jaki plik z menu ini
            inini = new CIni(System.Windows.Forms.Application.StartupPath + "\\" + inIniFilename);    //otwieramy *.ini
            // Sets the read buffer length used for reads from this ini.
            inini.BufferLen = 32767;

            //załadowanie list    inIniFilename
            string[] sekcje = inini.ReadSections();
            // Offers every section name so a link target can be picked, though free text can still
            // be typed.
            foreach (string sekcja in sekcje)
            {
                this.TypDefFormTextIniEntry_combo.Items.Add(sekcja);
            }
            //tryb parametru z funkcji
            if (mode == "New")
            {
                TypeDefBtnDel.Visible = false;
                TypeDefBtnClose.Visible = true;
            }
            // Fields load as 1 link, 2 bitmap, 3 label, 4 tooltip and 5 tooltip bitmap, matching
            // the write order in the Save handler.
            if (mode == "Edit")
            {
                TypeDefBtnDel.Visible = false;
                TypeDefBtnClose.Visible = true;

                //uzupelnienie aktualnymi zawartoscami
                //z sekcji
                TypDefFormTextIniEntry_combo.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 1);
                //z klucza
                TypDefFormTextEtykieta.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 3);
                TypDefFormTextBitmapa.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 2);
                TypDefFormTextToolTip.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 4);
                TypDefFormTextTTBitmapa.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 5);

                //obrazki, ścieżka względem folderu aplikacji

                TypDefFormBitmapa.ImageLocation = System.Windows.Forms.Application.StartupPath + "\\" + TypDefFormTextBitmapa.Text;
                // Stored paths are relative, so previews are rebuilt from the application folder.
                TypDefFormTTBitmapa.ImageLocation = System.Windows.Forms.Application.StartupPath + "\\" + TypDefFormTextTTBitmapa.Text;

            }
            // Delete and Save share one position on the form, so only one of them is made visible.
            if (mode == "Del")
            {
                TypeDefBtnDel.Visible = true;
                TypeDefBtnClose.Visible = false;

                //uzupelnienie aktualnymi zawartoscami
                //z sekcji
                TypDefFormTextIniEntry_combo.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 1);
                //z klucza
                TypDefFormTextEtykieta.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 3);
                TypDefFormTextBitmapa.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 2);
                TypDefFormTextToolTip.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 4);
                TypDefFormTextTTBitmapa.Text = inini.ReadValue(nazwaSekcji, nazwaWpisu, 5);

                //obrazki, ścieżka względem folderu aplikacji
                TypDefFormBitmapa.ImageLocation = System.Windows.Forms.Application.StartupPath + "\\" + TypDefFormTextBitmapa.Text;
                TypDefFormTTBitmapa.ImageLocation = System.Windows.Forms.Application.StartupPath + "\\" + TypDefFormTextTTBitmapa.Text;
            }
        }

        /// <summary>
        /// Delete handler: the linked section is read from field 1 before the entry is removed,
        /// because the entry cannot be read afterwards.
        /// </summary>
        private void TypeDefBtnDel_Click(object sender, EventArgs e)
        {
            //z sekcji do szukania sekcji
            string linkedSection = inini.ReadValue(nazwaSekcji, nazwaWpisu, 1);
            inini.RemoveValue(nazwaSekcji, nazwaWpisu);
            string[] sectionKeys = inini.ReadKeys(linkedSection);                 //czytamy co jest
            // Removal is offered while the section still holds keys; a missing section reads as
            // one empty name.
            if (sectionKeys[0] != "")
            {
                System.Windows.Forms.DialogResult dialogResult = MessageBox.Show("Sekcja \"" + linkedSection + "\" z parametrami dla tego typu nadal istnieje. Czy usunąć sekcję?", SettingsProgram.Trans[522], MessageBoxButtons.YesNo);
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // Removes the whole linked section with all of its keys.
                    inini.RemoveSection(linkedSection);
                }
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without writing; the ini is changed only by the Save and Delete handlers.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Picker for the tooltip bitmap, following the same folder rule as the main bitmap picker
        /// but filling the small preview and its own text field.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (TypDefFormOpenFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string wskazanyplik = TypDefFormOpenFile.FileName.ToString();
            string appdir = System.Windows.Forms.Application.StartupPath.ToString();
            TypDefFormTTBitmapa.ImageLocation = wskazanyplik;
            if (wskazanyplik.ToLower().StartsWith(appdir.ToLower() + System.IO.Path.DirectorySeparatorChar))
            {
                wskazanyplik = wskazanyplik.Remove(0, (System.Windows.Forms.Application.StartupPath + "\\").Length);
                TypDefFormTextTTBitmapa.Text = wskazanyplik;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(SettingsProgram.Trans[521]);
            }
        }


    }
}
