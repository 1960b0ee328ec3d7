/*
 * Admin-only context-menu commands of the main form, which edit the sectioned key/value data
 * behind inIni (and a few values in confIni) and then rebuild the type and parameter panels. The
 * popup's Opening handler decides which items appear from the name or type of the control it was
 * opened on, and the click handlers then use that same control to find what to edit. A step's
 * entry in the Wizards section holds three quoted fields (list section, question, back step), and
 * most handlers read or rewrite those fields. After a change, the usual refresh is
 * DodajTypDefinicji(aktualnyWizard), then emptying Flow_Parametry and refilling it for
 * ostatnioWybrany, sometimes followed by reselecting the type through wybranyTypDef. Parameter
 * reordering rebuilds a section through a scratch section named Temp, and other handlers copy the
 * parameter file to save or restore settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace UniversalMod {
    public partial class FormaGlowna : Form {

        /// <summary>
        /// Opens the type-definition dialog in New mode for the current step's list section; only
        /// an OK result triggers the rebuild, so a cancelled dialog leaves both panels as they
        /// were.
        /// </summary>
        void dodajTypDefinicjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Field 1 of the current step's Wizards value names the section that lists this step's
            // type definitions.
            string nazwaListy = inIni.ReadValue("Wizards", aktualnyWizard, 1);

            Form formDefEdit = new TypDefForm("New", nazwaListy , "");
            DialogResult dialogResult = formDefEdit.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                // Refresh pattern used throughout this file: rebuild the type panel for the
                // current step, then empty Flow_Parametry and refill it from the keys of section
                // ostatnioWybrany.
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
        }

        /// <summary>
        /// Full reload of both panels behind a splash screen: a background thread runs
        /// ShowSplashScreen, and when ss exists and is not disposed it is shown before the rebuild
        /// and closed after it; as a background thread it does not keep the process alive on exit.
        /// </summary>
        public void przeladujUI()
        {
            AddLog("przeladujUI - Start");
            _splashScreenThread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowSplashScreen));
            _splashScreenThread.IsBackground = true;
            _splashScreenThread.Start();
            if (ss != null && !ss.IsWasDispose())
                ss.ShowDialog();
            DodajTypDefinicji(aktualnyWizard);
            Flow_Parametry.Controls.Clear();
            // The panel is hidden while it is refilled and shown again once all fields are in
            // place.
            Flow_Parametry.Visible = false;
            AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            Flow_Parametry.Visible = true;
            if (ss != null && !ss.IsWasDispose())
                ss.CloseWindow();
            AddLog("przeladujUI - Koniec");
        }

        /// <summary>
        /// Same splash-screen sequence as przeladujUI, but only the parameter panel is refilled;
        /// the type panel is left as it is and Flow_Parametry is not hidden meanwhile. It writes
        /// the same start and end log texts as przeladujUI.
        /// </summary>
        public void przeladujListeParametrow()
        {
            AddLog("przeladujUI - Start");
            _splashScreenThread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowSplashScreen));
            _splashScreenThread.IsBackground = true;
            _splashScreenThread.Start();
            if (ss != null && !ss.IsWasDispose())
                ss.ShowDialog();
            Flow_Parametry.Controls.Clear();
            AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            if (ss != null && !ss.IsWasDispose())
                ss.CloseWindow();
            AddLog("przeladujUI - Koniec");
        }

        /// <summary>
        /// Menu reload without a splash screen: rebuilds the types and refills the parameters,
        /// hiding Flow_Parametry during the refill as przeladujUI does.
        /// </summary>
        void przeładujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DodajTypDefinicji(aktualnyWizard);
            Flow_Parametry.Controls.Clear();
            Flow_Parametry.Visible = false;
            AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            Flow_Parametry.Visible = true;
        }

        /// <summary>
        /// Runs before the admin popup appears and sets which items show, based on SourceControl,
        /// the control it was opened on. When ContextMenuStripEnabled is false the menu is
        /// cancelled outright; when the program is not running as Administrator no item is touched,
        /// so items keep the visibility from the last opening and the menu still opens.
        /// </summary>
        private void AdminPopUp1_Opening(Object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (ContextMenuStripEnabled)
            {
                if (SettingsProgram.Type == TypeOfRunning.Administrator)
                {
                    // Parameter labels are recognised by '-_label' in their Name; the handlers for
                    // these items split that name on '-' to get section and parameter key, so they
                    // need such a label as source.
                    if (AdminPopUp1.SourceControl.Name.Contains("-_label"))
                    {
                        EdytujParametrToolStripMenuItem.Visible = true;
                        usuńIstniejacyParametrToolStripMenuItem.Visible = true;
                        przesunWGoreOJedenToolStripMenuItem.Visible = true;
                        przesunWDolOJedenToolStripMenuItem.Visible = true;
                        przesunNaGoreToolStripMenuItem.Visible = true;
                        przesunNaDolToolStripMenuItem.Visible = true;
                        dodajDoSzablonówToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        EdytujParametrToolStripMenuItem.Visible = false;
                        usuńIstniejacyParametrToolStripMenuItem.Visible = false;
                        przesunWGoreOJedenToolStripMenuItem.Visible = false;
                        przesunWDolOJedenToolStripMenuItem.Visible = false;
                        przesunNaGoreToolStripMenuItem.Visible = false;
                        przesunNaDolToolStripMenuItem.Visible = false;
                        dodajDoSzablonówToolStripMenuItem.Visible = false;
                    }

                    // Exact name match: each of these items appears for one named control only,
                    // and the else branches hide it for every other control.
                    if (AdminPopUp1.SourceControl.Name == "Flow_Parametry")
                    {
                        dodajNowyParametrToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        dodajNowyParametrToolStripMenuItem.Visible = false;
                    }

                    // Poniżej dodanie możliwości konfiguracji poprzedniego ekranu

                    if (AdminPopUp1.SourceControl.Name == "btPrev")
                    {
                        poprzedniEkranToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        poprzedniEkranToolStripMenuItem.Visible = false;
                    }

                    // Poniżej dodanie możliwości zmiany tekstu na etykiecie
                    if (AdminPopUp1.SourceControl.Name == "Label_Pytanie")
                    {
                        zmieńPytanieToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        zmieńPytanieToolStripMenuItem.Visible = false;
                    }

                    // Poniżej dodanie możliwości zmiany obrazka logo firmy
                    if (AdminPopUp1.SourceControl.Name == "logoFirmy")
                    {
                        zmieńLogoToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        zmieńLogoToolStripMenuItem.Visible = false;
                    }

                    // The single '|' evaluates both tests; the types panel itself or a type
                    // picture on it enables adding a type, while edit and delete also need a
                    // concrete picture to act on.
                    if (AdminPopUp1.SourceControl.Name == "Flow_typy" | AdminPopUp1.SourceControl is UnitPictureBoxOne)
                    {
                        dodajTypDefinicjiToolStripMenuItem.Visible = true;

                        if (AdminPopUp1.SourceControl is UnitPictureBoxOne)
                        {
                            edytujToolStripMenuItem.Visible = true;
                            usuńToolStripMenuItem.Visible = true;
                        }
                        else
                        {
                            edytujToolStripMenuItem.Visible = false;
                            usuńToolStripMenuItem.Visible = false;
                        }
                    }
                    else
                    {
                        edytujToolStripMenuItem.Visible = false;
                        usuńToolStripMenuItem.Visible = false;
                        dodajTypDefinicjiToolStripMenuItem.Visible = false;
                    }
                }
            }
            else
            {
                e.Cancel = true; // Wstrzymuje pokazanie ContextMenu
            }

        }

        /// <summary>
        /// Edits the type whose picture was right-clicked. The picture's Name is compared with
        /// field 1 of every key in the list section to find the definition key, e.g. key Def1 whose
        /// field 1 is Rura matches a picture named Rura; with several matches the last one wins,
        /// and with none an empty key goes to the dialog.
        /// </summary>
        void edytujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nazwaListy = inIni.ReadValue("Wizards", aktualnyWizard, 1);
            string nazwaEdytowanegoToolboxa = AdminPopUp1.SourceControl.Name;
            string definicjaEdytowanegoToolboxa = "";
            string[] nazwyDefinicji = inIni.ReadKeys(nazwaListy);

            foreach (string definicja in nazwyDefinicji)
            {
                string linia = inIni.ReadValue(nazwaListy, definicja, 1);
                if (linia == nazwaEdytowanegoToolboxa)
                {
                    definicjaEdytowanegoToolboxa = definicja;
                }
            }

            Form formDefEdit = new TypDefForm("Edit", nazwaListy, definicjaEdytowanegoToolboxa);
            DialogResult dialogResult = formDefEdit.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
        }

        /// <summary>
        /// Same lookup as editing, but the dialog opens in Del mode; the panels are rebuilt only on
        /// OK.
        /// </summary>
        void usuńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string nazwaListy = inIni.ReadValue("Wizards", aktualnyWizard, 1);
            string nazwaEdytowanegoToolboxa = AdminPopUp1.SourceControl.Name;
            string definicjaEdytowanegoToolboxa = "";
            string[] nazwyDefinicji = inIni.ReadKeys(nazwaListy);

            foreach (string definicja in nazwyDefinicji)
            {
                string linia = inIni.ReadValue(nazwaListy, definicja, 1);
                if (linia == nazwaEdytowanegoToolboxa)
                {
                    definicjaEdytowanegoToolboxa = definicja;
                }
            }

            Form formDefEdit = new TypDefForm("Del", nazwaListy, definicjaEdytowanegoToolboxa);
            DialogResult dialogResult = formDefEdit.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }

        }

        /// <summary>
        /// Lets the administrator pick a new logo file. Only a file under the application's startup
        /// folder is accepted, and both sides are lowercased before comparing, so differences in
        /// letter case do not matter. Nothing happens when FileName is empty.
        /// </summary>
        void zmieńLogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialogKreator.ShowDialog();
            string wybranyPlik = openFileDialogKreator.FileName.ToString();
            if (wybranyPlik != "")
            {
                string pathApp = System.Windows.Forms.Application.StartupPath.ToString() + System.IO.Path.DirectorySeparatorChar;
                // Example: with startup folder C:\App, pathApp is C:\App\, so
                // C:\App\Grafika\logo.png is accepted and D:\logo.png gets the message.
                if (wybranyPlik.ToLower().StartsWith(pathApp.ToLower()))
                {
                    logoFirmy.ImageLocation = wybranyPlik;
                    // The prefix includes the trailing separator, so the stored value does not
                    // start with one.
                    wybranyPlik = wybranyPlik.Remove(0, pathApp.Length);
                    // The picture box gets the full path at once, but the config keeps the
                    // relative path, e.g. Grafika\logo.png, under General/Logo.
                    confIni.WriteValue("General", "Logo", wybranyPlik, true);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Ścieżka do pliku musi być relatywna. Plik musi się znajdować w podfolderze");
                }
            }
        }

        /// <summary>
        /// Edits the question label: the Text_do_zmiany dialog leaves its result in
        /// SettingsProgram.StringReturnProperty, which is read only after OK.
        /// </summary>
        void zmieńPytanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form zmienPytanie = new Text_do_zmiany(Label_Pytanie.Text);
            if (zmienPytanie.ShowDialog() == DialogResult.OK)
            {
                Label_Pytanie.Text = SettingsProgram.StringReturnProperty.ToString();
                // The step's Wizards value is rewritten as three quoted, comma-separated fields,
                // with list section and back step read back and kept around the new question, e.g.
                // "ListaA","Nowe pytanie","Start".
                string listSection = inIni.ReadValue("Wizards", aktualnyWizard, 1);
                string backStep = inIni.ReadValue("Wizards", aktualnyWizard, 3);
                inIni.WriteValue("Wizards", aktualnyWizard, "\"" + listSection + "\",\"" + Label_Pytanie.Text + "\",\"" + backStep + "\"", false);
            }
        }

        /// <summary>
        /// Shows the current back step, field 3 of the step's Wizards value, after the translated
        /// text Trans[218]; the combo text is reset to Start on every hover, so confirming without
        /// a pick writes Start.
        /// </summary>
        private void poprzedniEkranToolStripMenuItem_MouseHover(Object sender, EventArgs e)
        {
            string backStep = inIni.ReadValue("Wizards", aktualnyWizard, 3);
            // Hovering lists "Start" plus every step key from Wizards, filled anew on each hover.
            aktualnieToolStripMenuItem.Text = SettingsProgram.Trans[218] + backStep;
            toolStripComboBox1.Items.Clear();
            toolStripComboBox1.Text = "Start";
            toolStripComboBox1.Items.Add("Start");
            foreach (string nazwa in inIni.ReadKeys("Wizards"))
            {
                toolStripComboBox1.Items.Add(nazwa);
            }
        }

        /// <summary>
        /// Shows the name of the current step, the name that zatwierdzToolStripMenuItem_Click
        /// replaces.
        /// </summary>
        private void zmieńEtykietęEkranuToolStripMenuItem_MouseHover(Object sender, EventArgs e)
        {
            aktualnaEtykietaToolStripMenuItem.Text = SettingsProgram.Trans[218] + aktualnyWizard;
        }

        /// <summary>
        /// Saves the combo box text as the step's back step and keeps list section and question;
        /// the text is used as it stands, and only an empty text is refused.
        /// </summary>
        private void zatwierToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Zatwierdzenie wyboru przejścia
            string listSection = inIni.ReadValue("Wizards", aktualnyWizard, 1);
            string question = inIni.ReadValue("Wizards", aktualnyWizard, 2);
            string backStep = toolStripComboBox1.Text;

            if (backStep != "")
            {
                inIni.WriteValue("Wizards", aktualnyWizard, "\"" + listSection + "\",\"" + question + "\",\"" + backStep + "\"", false);
            }
            else
            {
                MessageBox.Show("Nazwa nie może być pusta");
            }
        }

        /// <summary>
        /// Renames the current step in this order: drop its Wizards entry, copy each key of its own
        /// section into a section under the new name, drop the old section, switch aktualnyWizard,
        /// then write the Wizards entry under the new name with the same three fields.
        /// </summary>
        private void zatwierdzToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Zatwierdzenie zmiany nazwy
            string listSection = inIni.ReadValue("Wizards", aktualnyWizard, 1);
            string question = inIni.ReadValue("Wizards", aktualnyWizard, 2);
            string backStep = inIni.ReadValue("Wizards", aktualnyWizard, 3);
            string newStepName = toolStripTextBox1.Text;

            if (newStepName != "")
            {
                inIni.RemoveValue("Wizards", aktualnyWizard);
                // Keys come from the old section, which still exists at this point; each value is
                // rewritten as five quoted fields read by index 1 to 5.
                foreach (string istniejacaDefinicja in inIni.ReadKeys(aktualnyWizard))
                {
                    string pole1 = inIni.ReadValue(aktualnyWizard, istniejacaDefinicja, 1);
                    string pole2 = inIni.ReadValue(aktualnyWizard, istniejacaDefinicja, 2);
                    string pole3 = inIni.ReadValue(aktualnyWizard, istniejacaDefinicja, 3);
                    string pole4 = inIni.ReadValue(aktualnyWizard, istniejacaDefinicja, 4);
                    string pole5 = inIni.ReadValue(aktualnyWizard, istniejacaDefinicja, 5);
                    inIni.WriteValue(newStepName, istniejacaDefinicja, "\"" + pole1 + "\",\"" + pole2 + "\",\"" + pole3 + "\",\"" + pole4 + "\",\"" + pole5 + "\"", false);
                }
                inIni.RemoveSection(aktualnyWizard);
                // From here on the form treats the new name as the current step.
                aktualnyWizard = newStepName;
                inIni.WriteValue("Wizards", aktualnyWizard, "\"" + listSection + "\",\"" + question + "\",\"" + backStep + "\"", false);

                // A key NowaDefinicja is then written into the list section, pointing at the
                // renamed step with picture Grafika\none.jpg, and a Wizards entry NowaDefinicja
                // gets the same list section, question and back step.
                inIni.WriteValue(listSection, "NowaDefinicja", "\"" + newStepName + "\",\"Grafika\\none.jpg\",\"\"", false);
                inIni.WriteValue("Wizards", "NowaDefinicja", "\"" + listSection + "\",\"" + question + "\",\"" + backStep + "\"", false);
            }
            else
            {
                MessageBox.Show("Nazwa nie może być pusta");
            }
        }

        /// <summary>
        /// Only shows a message; dodajNowyParametrToolStripMenuItem_Click_1 is the handler that
        /// opens the AddParameter dialog.
        /// </summary>
        void dodajNowyParametrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Nowy parametr");
        }

        /// <summary>
        /// Adds a parameter to the section of the last chosen type. After OK both panels are
        /// rebuilt and the type is selected again by calling wybranyTypDef with its picture as
        /// sender.
        /// </summary>
        void dodajNowyParametrToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Form addParam = new AddParameter("New", ostatnioWybrany, "");
            DialogResult dialogResult = addParam.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                // The type key is copied before the rebuild and used to find the picture with that
                // Name in Flow_typy; IndexOfKey matches on control Name, so a picture named after
                // the type must exist after the rebuild.
                string chosenType = ostatnioWybrany;
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
                UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
                wybranyTypDef(typePicture, new EventArgs());
            }
        }

        /// <summary>
        /// Edits the parameter under the clicked label. Splitting the label name on '-' gives
        /// section and key, e.g. TypA-Srednica-_label gives TypA and Srednica, so neither part may
        /// contain '-' itself.
        /// </summary>
        void EdytujParametrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);
            Form addParam = new AddParameter("Edit", zrodloWywolania[0], zrodloWywolania[1]);
            DialogResult dialogResult = addParam.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                string chosenType = ostatnioWybrany;
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
                UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
                wybranyTypDef(typePicture, new EventArgs());
            }

        }

        /// <summary>
        /// Opens AddParameter in Del mode and, on OK, rebuilds and reselects the type just as the
        /// edit handler does.
        /// </summary>
        void usuńIstniejacyParametrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);
            // Like editing, deletion uses part [0] of the label name as the section.
            Form addParam = new AddParameter("Del", zrodloWywolania[0], zrodloWywolania[1]);
            DialogResult dialogResult = addParam.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                string chosenType = ostatnioWybrany;
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
                UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
                wybranyTypDef(typePicture, new EventArgs());
            }

        }

        /// <summary>
        /// Moves a parameter one place up within section ostatnioWybrany. Every key is first copied
        /// in order into the scratch section Temp while the moved key's 1-based position is kept in
        /// numer; then the section is deleted and rewritten from Temp with the moved key placed
        /// before its predecessor.
        /// </summary>
        void przesunWGoreOJedenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);

            int numer = 0;

            string nazwaParametru = zrodloWywolania[1];

            int licznik = 0;
            foreach (string definicja in inIni.ReadKeys(ostatnioWybrany))
            {
                licznik = licznik + 1;
                string wstawKlucz = inIni.ReadValue(ostatnioWybrany, definicja);
                inIni.WriteValue("Temp", definicja, wstawKlucz, true);
                if (definicja == nazwaParametru) numer = licznik;
            }

            // Position 1 is already the top, so only Temp is cleared. If the key is not found,
            // numer stays 0 and the loop below writes every key back in the old order.
            if (numer != 1)
            {
                string wartoscParametru = inIni.ReadValue(ostatnioWybrany, nazwaParametru);
                inIni.RemoveSection(ostatnioWybrany);
                licznik = 0;
                foreach (string definicja in inIni.ReadKeys("Temp"))
                {
                    licznik = licznik + 1;

                    // Example: keys A,B,C,D and moving C (numer 3). Step 1 copies A, step 2
                    // (numer-1) writes C then B, step 3 is C's old slot and is skipped, and step 4
                    // copies D, giving A,C,B,D.
                    if (licznik == numer - 1)
                    {
                        inIni.WriteValue(ostatnioWybrany, nazwaParametru, wartoscParametru, true);
                        string wstawKlucz = inIni.ReadValue("Temp", definicja);
                        inIni.WriteValue(ostatnioWybrany, definicja, wstawKlucz, true);
                    }
                    if ((licznik != numer - 1) && (licznik != numer))
                    {
                        string wstawKlucz = inIni.ReadValue("Temp", definicja);
                        inIni.WriteValue(ostatnioWybrany, definicja, wstawKlucz, true);
                    }
                }
                // Temp is deleted on both branches, so the next move starts from an empty scratch
                // section.
                inIni.RemoveSection("Temp");

                string chosenType = ostatnioWybrany;
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
                UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
                wybranyTypDef(typePicture, new EventArgs());

            } 
            else
            {
                inIni.RemoveSection("Temp");
            }
        }

        /// <summary>
        /// Mirror of the one-place move up: the moved key is written after its successor, and
        /// nothing moves when it is already last, that is when numer equals the key count in
        /// licznik. An empty section gives 0 and 0 and is left alone.
        /// </summary>
        void przesunWDolOJedenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);

            int numer = 0;

            string nazwaParametru = zrodloWywolania[1];

            int licznik = 0;
            foreach (string definicja in inIni.ReadKeys(ostatnioWybrany))
            {
                licznik = licznik + 1;
                string wstawKlucz = inIni.ReadValue(ostatnioWybrany, definicja);
                inIni.WriteValue("Temp", definicja, wstawKlucz, true);
                if (definicja == nazwaParametru) numer = licznik;
            }

            if (numer != licznik)
            {
                string wartoscParametru = inIni.ReadValue(ostatnioWybrany, nazwaParametru);
                inIni.RemoveSection(ostatnioWybrany);
                licznik = 0;
                foreach (string definicja in inIni.ReadKeys("Temp"))
                {
                    licznik = licznik + 1;

                    // Example: keys A,B,C,D and moving B (numer 2). Step 1 copies A, step 2 is
                    // skipped, step 3 (numer+1) writes C then B, and step 4 copies D, giving
                    // A,C,B,D.
                    if (licznik == numer + 1)
                    {
                        string wstawKlucz = inIni.ReadValue("Temp", definicja);
                        inIni.WriteValue(ostatnioWybrany, definicja, wstawKlucz, true);
                        inIni.WriteValue(ostatnioWybrany, nazwaParametru, wartoscParametru, true);
                    }
                    if ((licznik != numer + 1) && (licznik != numer))
                    {
                        string wstawKlucz = inIni.ReadValue("Temp", definicja);
                        inIni.WriteValue(ostatnioWybrany, definicja, wstawKlucz, true);
                    }
                }
                inIni.RemoveSection("Temp");

                string chosenType = ostatnioWybrany;
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
                UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
                wybranyTypDef(typePicture, new EventArgs());

            }
            else
            {
                inIni.RemoveSection("Temp");
            }
        }

        /// <summary>
        /// Moves a parameter to the top: its value is saved, the section is deleted, the key is
        /// written first, and every other key from Temp follows in its old order, e.g. A,B,C with C
        /// moved gives C,A,B. A key already at the top is simply rewritten in the same place.
        /// </summary>
        void przesunNaGoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);

            int numer = 0;

            string nazwaParametru = zrodloWywolania[1];

            int licznik = 0;
            foreach (string definicja in inIni.ReadKeys(ostatnioWybrany))
            {
                licznik = licznik + 1;
                string wstawKlucz = inIni.ReadValue(ostatnioWybrany, definicja);
                inIni.WriteValue("Temp", definicja, wstawKlucz, true);
                if (definicja == nazwaParametru) numer = licznik;
            }

            string wartoscParametru = inIni.ReadValue(ostatnioWybrany, nazwaParametru);
            inIni.RemoveSection(ostatnioWybrany);
            // Removing the key from Temp first keeps the loop from writing it a second time.
            inIni.RemoveValue("Temp", nazwaParametru);
            inIni.WriteValue(ostatnioWybrany, nazwaParametru, wartoscParametru, true);
            foreach (string definicja in inIni.ReadKeys("Temp"))
            {
                string wstawKlucz = inIni.ReadValue("Temp", definicja);
                inIni.WriteValue(ostatnioWybrany, definicja, wstawKlucz, true);
            }

            inIni.RemoveSection("Temp");

            string chosenType = ostatnioWybrany;
            this.DodajTypDefinicji(aktualnyWizard);
            Flow_Parametry.Controls.Clear();
            AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
            wybranyTypDef(typePicture, new EventArgs());

        }

        /// <summary>
        /// Moves a parameter to the bottom: the other keys are written back from Temp first and the
        /// moved key last, e.g. A,B,C with A moved gives B,C,A.
        /// </summary>
        void przesunNaDolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);

            int numer = 0;

            string nazwaParametru = zrodloWywolania[1];

            int licznik = 0;
            foreach (string definicja in inIni.ReadKeys(ostatnioWybrany))
            {
                licznik = licznik + 1;
                string wstawKlucz = inIni.ReadValue(ostatnioWybrany, definicja);
                inIni.WriteValue("Temp", definicja, wstawKlucz, true);
                if (definicja == nazwaParametru) numer = licznik;
            }

            string wartoscParametru = inIni.ReadValue(ostatnioWybrany, nazwaParametru);
            inIni.RemoveSection(ostatnioWybrany);
            inIni.RemoveValue("Temp", nazwaParametru);
            foreach (string definicja in inIni.ReadKeys("Temp"))
            {
                string wstawKlucz = inIni.ReadValue("Temp", definicja);
                inIni.WriteValue(ostatnioWybrany, definicja, wstawKlucz, true);
            }
            inIni.WriteValue(ostatnioWybrany, nazwaParametru, wartoscParametru, true);
            inIni.RemoveSection("Temp");

            string chosenType = ostatnioWybrany;
            this.DodajTypDefinicji(aktualnyWizard);
            Flow_Parametry.Controls.Clear();
            AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            UnitPictureBoxOne typePicture = (Flow_typy.Controls[Flow_typy.Controls.IndexOfKey(chosenType)] as UnitPictureBoxOne);
            wybranyTypDef(typePicture, new EventArgs());
        }

        /// <summary>
        /// After the settings dialog returns OK, the unit label, title, window size and group
        /// layout are reapplied from the stored values and both panels are rebuilt.
        /// </summary>
        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form ustaw = new Ustawienia();
            DialogResult dialogResult = ustaw.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                toolStripStatusLabelJedn.Text = "Jednostka: " + confIni.ReadValue("General", "Jednostka", 1);
                this.Text = inIni.ReadValue("General", "AppName", 1);
                // AppSize fields 1 and 2 give width and height through Convert.ToInt16, so each
                // must be a number from -32768 to 32767; anything else throws.
                ClientSize = new System.Drawing.Size(Convert.ToInt16(inIni.ReadValue("General", "AppSize", 1)), Convert.ToInt16(inIni.ReadValue("General", "AppSize", 2)));
                tab1_gbTyp.Size = new System.Drawing.Size(Convert.ToInt16(inIni.ReadValue("General", "TypePanelSize", 1)), tab1_gbTyp.Size.Height);
                // The parameter group is placed to the right of the type group: with client width
                // 1000 and TypePanelSize 300 it starts at X 318 and is 1000 - 300 - 30 = 670 wide.
                tab1_gbParam.Location = new System.Drawing.Point(tab1_gbTyp.Size.Width + 18, tab1_gbParam.Location.Y);
                tab1_gbParam.Size = new System.Drawing.Size(ClientSize.Width - tab1_gbTyp.Width - 30, tab1_gbParam.Size.Height);
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
        }

        /// <summary>
        /// Copies the clicked parameter's value, read from the section in the first part of its
        /// label name, into section Szablony under the same key.
        /// </summary>
        void dodajDoSzablonówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char[] delimiterChars = { '-' };
            string[] zrodloWywolania = AdminPopUp1.SourceControl.Name.Split(delimiterChars);
            string nazwaParametru = zrodloWywolania[1];
            string wartoscParametru = inIni.ReadValue(zrodloWywolania[0], nazwaParametru);
            inIni.WriteValue("Szablony", nazwaParametru, wartoscParametru, true);
        }

        /// <summary>
        /// Each repaint of the types panel also refreshes lastChoice when one is set, so the
        /// selected picture is redrawn along with the panel.
        /// </summary>
        void Flow_typy_Paint(object sender, PaintEventArgs e)
        {
            if (lastChoice != null) lastChoice.Refresh();
        }

        /// <summary>
        /// Shows the step's current list section, field 1 of its Wizards value, after Trans[218],
        /// and offers the sections it can be switched to; oKToolStripMenuItem_Click writes the
        /// pick.
        /// </summary>
        void zmieńNazwęKrokuToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            aktualnieToolStripMenuItem1.Text = SettingsProgram.Trans[218] + inIni.ReadValue("Wizards", aktualnyWizard, 1);
            toolStripComboBox2.Items.Clear();
            foreach (string istniejacyWizardStep in inIni.ReadSections())
            {
                // Only section names containing "Krok" are offered as steps, filled anew on each
                // hover.
                if (istniejacyWizardStep.Contains("Krok")) toolStripComboBox2.Items.Add(istniejacyWizardStep);
            }
        }

        /// <summary>
        /// Every message, the mouse wheel included, is passed on to the base handler unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL) { }
            
            base.WndProc(ref m);
        }

        /// <summary>
        /// Points the current step at the list section chosen in toolStripComboBox2, keeps question
        /// and back step, and rebuilds the panels; an empty choice is refused.
        /// </summary>
        private void oKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string listSection = toolStripComboBox2.Text;
            string question = inIni.ReadValue("Wizards", aktualnyWizard, 2);
            string backStep = inIni.ReadValue("Wizards", aktualnyWizard, 3);
            if (listSection != "")
            {
                inIni.WriteValue("Wizards", aktualnyWizard, "\"" + listSection + "\",\"" + question + "\",\"" + backStep + "\"", false);
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
            else
            {
                MessageBox.Show("Nazwa nie może być pusta");
            }

        }

        private void Flow_Parametry_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Restores the parameter file from a copy whose name is the stored name with Default_ in
        /// front, e.g. param.ini and Default_param.ini. The prefix goes before the whole stored
        /// value, and relative names resolve against the process's current directory. The copy
        /// overwrites the file; without it only a message is shown.
        /// </summary>
        private void przywróćUstawieniaFabryczneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string wybranyPlik = confIni.ReadValue("IniFiles", "paramPreflist", 1);
            string ustawieniaFabryczne = "Default_" + wybranyPlik;

            if (System.IO.File.Exists(ustawieniaFabryczne))
            {
                System.IO.File.Copy(ustawieniaFabryczne, wybranyPlik, true);
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Brak pliku ustawień fabrycznych");
            }
        }

        private void openFileDialogKreator_FileOk(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Saves the current parameter file under its name with My_ in front, overwriting any
        /// earlier saved copy; przywróćMojeUstawieniaToolStripMenuItem_Click copies it back.
        /// </summary>
        private void zapiszJakoMojeUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string wybranyPlik = confIni.ReadValue("IniFiles", "paramPreflist", 1);
            string ustawieniaMoje = "My_" + wybranyPlik;
            System.IO.File.Copy(wybranyPlik, ustawieniaMoje, true);
        }

        /// <summary>
        /// Copies the My_ file back over the parameter file and rebuilds the panels; if no copy
        /// exists, only a message is shown.
        /// </summary>
        private void przywróćMojeUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string wybranyPlik = confIni.ReadValue("IniFiles", "paramPreflist", 1);
            string ustawieniaMoje = "My_" + wybranyPlik;

            if (System.IO.File.Exists(ustawieniaMoje))
            {
                System.IO.File.Copy(ustawieniaMoje, wybranyPlik, true);
                this.DodajTypDefinicji(aktualnyWizard);
                Flow_Parametry.Controls.Clear();
                AddParametrsFields(inIni.ReadKeys(ostatnioWybrany), ostatnioWybrany);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Brak zapisanych ustawień");
            }
        }

        /// <summary>
        /// Opens the Settings namespace's form modally; unlike ustawieniaToolStripMenuItem_Click,
        /// nothing is reapplied after it closes.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            UniversalMod.Settings.SettingsForm ustaw = new UniversalMod.Settings.SettingsForm();
            ustaw.ShowDialog();
        }

        /// <summary>
        /// Hides the filter strip, shows the DB save button only in AdministratorDB mode, and, for
        /// a non-empty spaceName, replaces that section with a single key temp1 whose value names
        /// DataGridViewBySQL.
        /// </summary>
        private void GetCandidatesForDGV(string unitType, string spaceName)
        {
            toolStripFilter.Visible = false;

            if (SettingsProgram.Type == TypeOfRunning.AdministratorDB)
            {
                btnSaveDB.Visible = true;
                // Mono leaves a hidden anchored button where the form's autoscaling put it, below
                // the status strip, so it is lined up with Next once shown.
                btnSaveDB.Top = btNext.Top;
            }

            if (spaceName != "")
            {
                // Removing the section first leaves temp1 as its only key afterwards; an empty
                // spaceName leaves the stored data untouched.
                inIni.RemoveSection(spaceName);
                using (var cmdSelectAll = connSdf.CreateCommand())
                {
                    inIni.WriteValue(spaceName, "temp1", "\" , \"DataGridViewBySQL\" , \"280;130;Grafika\\Accesory_PEKA\\.jpg\" , \"\" ,\"\" , \"\" , \"\" , \"\" , \"\" , \"\" ,\"\", \"\", \"\", \"", true);
                }
            }
        }
    }
}
