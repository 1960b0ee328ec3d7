/*
 * Drives the main form FormaGlowna through its administrator right-click menu and checks what each
 * menu item writes to the wizard INI, the program INI and the SQL CE database. Each test calls
 * Open, which makes fresh copies of the INI files and shows the form on them. The helpers reach
 * the form's fields, menu items and private handlers by reflection. Click opens the menu on a
 * control and runs one item through TestWindows.Run, whose answers close the dialogs that item
 * opens, in turn. The tests then read the files back through CIni or Query, or compare control
 * names and texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalmerio;
using UniversalMod;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The admin right-click menu and database items on copies of the sample wizard and output
    /// INI named by the runner's config xunit.ini; modal dialogs are answered from a timer.
    /// </summary>
    public class AdminTests : IDisposable
    {
        /// <summary>
        /// The INI files, pictures and database are all taken from this folder, the folder of the
        /// running executable.
        /// </summary>
        private static readonly string Dir = Application.StartupPath;
        private FormaGlowna form;

        /// <summary>
        /// All three files are rewritten before the form is made, so every test starts from the
        /// sample files whatever an earlier test changed.
        /// </summary>
        private FormaGlowna Open(string type, string rootList = "TYPY_SZAFEK")
        {
            // Only the root-list key changes: Root="TYPY_SZAFEK" becomes Root="<rootList>", so
            // with the default the copy equals Kreator.ini.
            File.WriteAllText(Path.Combine(Dir, "AdminKreator.ini"), File.ReadAllText(Path.Combine(Dir, "Kreator.ini")).Replace("Root=\"TYPY_SZAFEK\"", "Root=\"" + rootList + "\""));
            File.Copy(Path.Combine(Dir, "Parametry.ini"), Path.Combine(Dir, "AdminParametry.ini"), true);
            // The program INI is UniversalMod.ini with its two file names switched to the admin
            // copies and Type="User" replaced by type: User, Administrator or AdministratorDB in
            // these tests.
            File.WriteAllText(Path.Combine(Dir, "xunit.ini"), File.ReadAllText(Path.Combine(Dir, "UniversalMod.ini"))
                .Replace("\"Kreator.ini\"", "\"AdminKreator.ini\"").Replace("\"Parametry.ini\"", "\"AdminParametry.ini\"").Replace("Type=\"User\"", "Type=\"" + type + "\""));
            form = new FormaGlowna();
            // Showing the form must open no dialog: Run gives back the dialogs that opened and the
            // list has to be empty.
            Assert.Empty(TestWindows.Run(() => { form.Show(); Application.DoEvents(); }));
            TestWindows.Focus(form);
            return form;
        }

        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so each test's form
        /// is closed even when an assertion fails.
        /// </summary>
        public void Dispose()
        {
            if (form != null) form.Dispose();
        }

        private T Field<T>(string name)
        {
            // GetField gives null for a wrong name, so a misspelt field ends in a
            // NullReferenceException rather than an assertion message.
            return (T)typeof(FormaGlowna).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find searches the whole tree, and Single fails when no control or more than
            // one has the name, so names used here must be unique in the window.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private Control Ctl(string name)
        {
            return Find<Control>(form, name);
        }

        private ToolStripItem Item(string name)
        {
            // Menu items are in no Controls collection, so they are reached through the form's
            // fields named after them.
            return Field<ToolStripItem>(name);
        }

        /// <summary>
        /// pos is passed on to CIni.ReadValue; in these tests it picks one of a key's
        /// comma-separated quoted values, as the Nozki entry of the parameters test shows, where
        /// position 3 is the colour list.
        /// </summary>
        private static string Wiz(string section, string key, int pos = 1)
        {
            return Ini("AdminKreator.ini", section, key, pos);
        }

        private string[] Names(string panel)
        {
            // Direct children only, in their order in the panel, which is what the order checks
            // compare.
            return Ctl(panel).Controls.Cast<Control>().Select(c => c.Name).ToArray();
        }

        private static string Ini(string file, string section, string key, int pos = 1)
        {
            return new CIni(Path.Combine(Dir, file)).ReadValue(section, key, pos);
        }

        /// <summary>
        /// Opens AdminPopUp1 on source as a right-click does and tells whether it opened.
        /// </summary>
        private bool Menu(Control source)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>("AdminPopUp1");
            // SetSourceControl is the non-public setter behind ContextMenuStrip.SourceControl;
            // calling it lets the menu's code see source as the clicked control, as a real
            // right-click would.
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { source });
            menu.Show(source, Point.Empty);
            // Visible stays false when opening was cancelled, which is how user mode is told apart
            // from administrator mode.
            bool open = menu.Visible;
            // The menu is closed again at once; the items keep the Available values set while it
            // opened, and the tests read them afterwards.
            menu.Close();
            return open;
        }

        private List<Form> Click(Control source, string item, params Action<Form>[] answers)
        {
            // The menu must open on source before the item is clicked, so a click in user mode
            // fails here.
            Assert.True(Menu(source));
            return TestWindows.Run(() => Item(item).PerformClick(), answers);
        }

        private static Action<Form> Fill(params string[] nameValues)
        {
            return d =>
            {
                // Arguments come in name and text pairs, the last one naming the button to press:
                // Fill("TypDefFormTextEtykieta", "Fronty", "TypeDefBtnClose") sets that box to
                // Fronty and presses that button, while Fill("TypeDefBtnDel") only presses.
                for (int i = 0; i < nameValues.Length - 1; i += 2) Find<Control>(d, nameValues[i]).Text = nameValues[i + 1];
                Find<Button>(d, nameValues[nameValues.Length - 1]).PerformClick();
            };
        }

        private void Hover(string handler)
        {
            // Calls the private hover handler directly in place of a mouse hover; the handler gets
            // a null sender.
            typeof(FormaGlowna).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, so this answer dismisses a dialog
        /// without accepting it.
        /// </summary>
        private static readonly Action<Form> Cancel = d => d.DialogResult = DialogResult.Cancel;

        /// <summary>
        /// Answers the file dialog held in field files of the open T: path typed and opened.
        /// </summary>
        private static Action<Form> Choose<T>(string files, string path) where T : Form
        {
            return d =>
            {
                // The T form must be the only open form of its type; its field named files holds
                // the file dialog, whose private file-name box and open button are then driven as
                // a user would type and confirm.
                object dialog = typeof(T).GetField(files, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Application.OpenForms.OfType<T>().Single());
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
        }

        /// <summary>
        /// A picture in a folder beside the application folder whose name starts with its name.
        /// </summary>
        private static string Sibling()
        {
            // For an application folder C:\app this gives C:\app_inne\a.jpg, outside the folder
            // although its path starts with the folder's path.
            Directory.CreateDirectory(Dir + "_inne");
            File.Copy(Path.Combine(Dir, "Grafika", "logo.jpg"), Path.Combine(Dir + "_inne", "a.jpg"), true);
            return Path.Combine(Dir + "_inne", "a.jpg");
        }

        private static Action<Form> Press(params string[] buttons)
        {
            // Buttons are pressed in order within one answer; one that opens a modal dialog
            // returns only after that dialog is closed, by the next answer given to Run.
            return d => { foreach (string b in buttons) Find<Button>(d, b).PerformClick(); };
        }

        private static string[] Types(List<Form> dialogs)
        {
            // Type names in the order Run lists the dialogs; the tests read index 2 as the third
            // dialog, the message that follows the editor and its file dialog.
            return dialogs.Select(f => f.GetType().Name).ToArray();
        }

        [Fact]
        public void MenuOpensOnlyInAdministratorModeWithTheItemsOfTheClickedControl()
        {
            // In user mode the menu must not open at all.
            Open("User");
            Assert.False(Menu(Ctl("Label_Pytanie")));
            // Disposed here because the next Open replaces the field, and Dispose would then close
            // only the second form.
            form.Dispose();

            Open("Administrator");
            Assert.True(Menu(Ctl("Label_Pytanie")));
            Assert.True(Item("zmieńPytanieToolStripMenuItem").Available);
            Assert.False(Item("edytujToolStripMenuItem").Available);
            // Each control shows its own items: a type button gets edit and delete, a parameter
            // label the move items without add, and the parameter panel the add item.
            Menu(Ctl("SLUPEK"));
            Assert.True(Item("edytujToolStripMenuItem").Available && Item("usuńToolStripMenuItem").Available);
            Menu(Ctl("SZAFKA_DOLNA-Kolor-_label"));
            Assert.True(Item("przesunNaGoreToolStripMenuItem").Available);
            Assert.False(Item("dodajNowyParametrToolStripMenuItem").Available);
            Menu(Ctl("Flow_Parametry"));
            Assert.True(Item("dodajNowyParametrToolStripMenuItem").Available);
        }

        [Fact]
        public void TypesAreAddedEditedAndDeleted()
        {
            Open("Administrator");
            Control types = Ctl("Flow_typy");
            string[] before = Names("Flow_typy");
            // A cancelled add must leave the type list as it was.
            Click(types, "dodajTypDefinicjiToolStripMenuItem", Cancel);
            Assert.Equal(before, Names("Flow_typy"));
            // The new type is written as key FRONTY in TYPY_SZAFEK with Fronty as its third value,
            // and its button is placed last in the panel.
            Click(types, "dodajTypDefinicjiToolStripMenuItem", Fill("TypDefFormTextIniEntry_combo", "FRONTY", "TypDefFormTextEtykieta", "Fronty", "TypeDefBtnClose"));
            Assert.Equal("Fronty", Wiz("TYPY_SZAFEK", "FRONTY", 3));
            Assert.Equal("FRONTY", Names("Flow_typy").Last());

            Click(Ctl("SZAFKA_GORNA"), "edytujToolStripMenuItem", Fill("TypDefFormTextEtykieta", "Szafka wisząca", "TypeDefBtnClose"));
            Assert.Equal("Szafka wisząca", Ctl("SZAFKA_GORNA").Text);
            Assert.Equal("600;1400;600;700;160;160;2400;2100;SZAFKA_GORNA;Normal;0;0;0;0@0;0;&", Wiz("TYPY_SZAFEK", "SZAFKA_GORNA", 8));

            // A picture beside the application folder is refused; one inside it is kept relative.
            Assert.Equal("MessageBoxForm", Types(Click(Ctl("SZAFKA_GORNA"), "edytujToolStripMenuItem", Press("TypDefFormBtnOpen2", "TypeDefBtnClose"), Choose<TypDefForm>("TypDefFormOpenFile", Sibling())))[2]);
            Assert.Equal("MessageBoxForm", Types(Click(Ctl("SZAFKA_GORNA"), "edytujToolStripMenuItem", Press("button1", "TypeDefBtnClose"), Choose<TypDefForm>("TypDefFormOpenFile", Sibling())))[2]);
            // After both refusals the entry's second and fifth values are as before: the picture
            // path it had and an empty field.
            Assert.Equal("Grafika\\UI_typy\\dynKorpus.jpg", Wiz("TYPY_SZAFEK", "SZAFKA_GORNA", 2));
            Assert.Equal("", Wiz("TYPY_SZAFEK", "SZAFKA_GORNA", 5));
            Click(Ctl("SZAFKA_GORNA"), "edytujToolStripMenuItem", Press("button1", "TypeDefBtnClose"), Choose<TypDefForm>("TypDefFormOpenFile", Path.Combine(Dir, "Grafika", "logo.jpg")));
            // A picture inside the application folder is stored relative to it, with the separator
            // Path.Combine uses on the platform.
            Assert.Equal(Path.Combine("Grafika", "logo.jpg"), Wiz("TYPY_SZAFEK", "SZAFKA_GORNA", 5));

            // Delete is pressed in the editor, and the Yes answer confirms the question that
            // follows.
            Click(Ctl("SLUPEK"), "usuńToolStripMenuItem", Fill("TypeDefBtnDel"), d => d.DialogResult = DialogResult.Yes);
            Assert.Equal(before.Where(n => n != "SLUPEK").Concat(new[] { "FRONTY" }), Names("Flow_typy"));
            // Deleting a type removes both its key in TYPY_SZAFEK and its own section, whose Nazwa
            // key now reads empty.
            Assert.Equal("", Wiz("TYPY_SZAFEK", "SLUPEK"));
            Assert.Equal("", Wiz("SLUPEK", "Nazwa"));
        }

        [Fact]
        public void QuestionChangesAndReloadsAndLogoChanges()
        {
            Open("Administrator");
            Label question = Find<Label>(form, "Label_Pytanie");
            // Cancel leaves the question text as the sample file has it.
            Click(question, "zmieńPytanieToolStripMenuItem", Cancel);
            Assert.Equal("Wybierz typ szafki", question.Text);
            // The question dialog has one TextBox, and its first Button accepts the new text,
            // which goes to the label and to the second value of Wizards/Root.
            Click(question, "zmieńPytanieToolStripMenuItem", d => { d.Controls.OfType<TextBox>().Single().Text = "Jaka szafka?"; d.Controls.OfType<Button>().First().PerformClick(); });
            Assert.Equal("Jaka szafka?", question.Text);
            Assert.Equal("Jaka szafka?", Wiz("Wizards", "Root", 2));
            // The file is changed through the form's own CIni and reload is chosen next, so the
            // label shows only what is read from the file again.
            Field<CIni>("inIni").WriteValue("Wizards", "Root", "Nowe pytanie", 2);
            Click(question, "przeładujToolStripMenuItem");
            Assert.Equal("Nowe pytanie", question.Text);

            OpenFileDialog files = Field<OpenFileDialog>("openFileDialogKreator");
            string logo = Path.Combine(Dir, "Grafika", "UI_typy", "dynKorpus.jpg");
            Click(Ctl("logoFirmy"), "zmieńLogoToolStripMenuItem", d =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(files)).Text = logo;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(files)).PerformClick();
            });
            Assert.Equal(logo, Find<PictureBox>(form, "logoFirmy").ImageLocation);
            // The picture box keeps the absolute path, while the program INI gets the path
            // relative to the application folder with forward slashes.
            Assert.Equal("Grafika/UI_typy/dynKorpus.jpg", Ini("xunit.ini", "General", "Logo"));
        }

        [Fact]
        public void PreviousScreenScreenLabelAndStepListChange()
        {
            Open("Administrator");
            Control back = Ctl("btPrev");
            Assert.True(Menu(back) && Item("poprzedniEkranToolStripMenuItem").Available);
            // Hovered twice on purpose: the step list must still hold SLUPEK once, not once per
            // hover.
            Hover("poprzedniEkranToolStripMenuItem_MouseHover");
            Hover("poprzedniEkranToolStripMenuItem_MouseHover");
            ToolStripComboBox steps = Field<ToolStripComboBox>("toolStripComboBox1");
            Assert.Equal(1, steps.Items.Cast<string>().Count(s => s == "SLUPEK"));
            // The confirm item writes the chosen step as the third value of Wizards/Root.
            steps.Text = "SLUPEK";
            Click(back, "zatwierToolStripMenuItem");
            Assert.Equal("SLUPEK", Wiz("Wizards", "Root", 3));

            Find<Button>(form, "btNext").PerformClick();
            Control types = Ctl("Flow_typy");
            // An empty screen label is refused with a message box, the only dialog, and nothing is
            // written.
            Field<ToolStripTextBox>("toolStripTextBox1").Text = "";
            Assert.Equal("MessageBoxForm", Click(types, "zatwierdzToolStripMenuItem").Single().GetType().Name);
            // Relabelling the screen to SZAFKA_NISKA moves its section: Nazwa is then found under
            // SZAFKA_NISKA and no longer under SZAFKA_DOLNA, and Wizards gets a SZAFKA_NISKA key
            // with FRONTY.
            Field<ToolStripTextBox>("toolStripTextBox1").Text = "SZAFKA_NISKA";
            Click(types, "zatwierdzToolStripMenuItem");
            Hover("zmieńEtykietęEkranuToolStripMenuItem_MouseHover");
            Assert.EndsWith("SZAFKA_NISKA", Item("aktualnaEtykietaToolStripMenuItem").Text);
            Assert.Equal("FRONTY", Wiz("Wizards", "SZAFKA_NISKA"));
            Assert.Equal("Nazwa", Wiz("SZAFKA_NISKA", "Nazwa"));
            Assert.Equal("", Wiz("SZAFKA_DOLNA", "Nazwa"));

            // An empty list name is refused with a message box, and the Wizards entry keeps its
            // value.
            Field<ToolStripComboBox>("toolStripComboBox2").Text = "";
            Assert.Equal("MessageBoxForm", Click(types, "oKToolStripMenuItem").Single().GetType().Name);
            Assert.Equal("FRONTY", Wiz("Wizards", "SZAFKA_NISKA"));
            Field<ToolStripComboBox>("toolStripComboBox2").Text = "TYPY_SZAFEK";
            Click(types, "oKToolStripMenuItem");
            // With TYPY_SZAFEK chosen, the type buttons match that section's keys one for one and
            // in order.
            Assert.Equal(Field<CIni>("inIni").ReadKeys("TYPY_SZAFEK"), Names("Flow_typy"));
        }

        [Fact]
        public void ParametersAreAddedEditedDeletedAndKeptAsTemplates()
        {
            Open("Administrator");
            Control parameters = Ctl("Flow_Parametry");
            // Adding a Numeric parameter makes key Numeric_1 in section SZAFKA_DOLNA, with a
            // default label and 1^10 as its third value.
            Click(parameters, "dodajNowyParametrToolStripMenuItem", d => { Find<ComboBox>(d, "AddParametr_combo").SelectedItem = "Numeric"; Find<Button>(d, "TypeDefBtnClose").PerformClick(); });
            Assert.Equal("Nowy parametr typu Numeric", Ctl("SZAFKA_DOLNA-Numeric_1-_label").Text);
            Assert.Equal("1^10", Wiz("SZAFKA_DOLNA", "Numeric_1", 3));

            Click(Ctl("SZAFKA_DOLNA-Numeric_1-_label"), "EdytujParametrToolStripMenuItem", Fill("AddParametr_etykieta_textbox", "Liczba szuflad", "TypeDefBtnClose"));
            Assert.Equal("Liczba szuflad", Ctl("SZAFKA_DOLNA-Numeric_1-_label").Text);
            // Adding to templates copies the label into Szablony under the same key.
            Click(Ctl("SZAFKA_DOLNA-Numeric_1-_label"), "dodajDoSzablonówToolStripMenuItem");
            Assert.Equal("Liczba szuflad", Wiz("Szablony", "Numeric_1"));

            // In Edit a template fills the fields but the entry keeps its key; a cancelled or a
            // refused picture leaves the picture field as it was.
            Click(Ctl("SZAFKA_DOLNA-Kolor-_label"), "EdytujParametrToolStripMenuItem", d => { Find<ListBox>(d, "addParameter_listBox1").SelectedItem = "Numeric_1"; Find<Button>(d, "TypeDefBtnClose").PerformClick(); });
            Assert.Equal("Liczba szuflad", Wiz("SZAFKA_DOLNA", "Kolor"));
            Assert.Equal(new[] { "AddParameter", "DialogForm" }, Types(Click(Ctl("SZAFKA_DOLNA-Kolor-_label"), "EdytujParametrToolStripMenuItem", Press("button1", "TypeDefBtnClose"), Cancel)));
            Assert.Equal("MessageBoxForm", Types(Click(Ctl("SZAFKA_DOLNA-Kolor-_label"), "EdytujParametrToolStripMenuItem", Press("button1", "TypeDefBtnClose"), Choose<AddParameter>("AddParameter_FormOpenFile", Sibling())))[2]);
            Assert.Equal("", Wiz("SZAFKA_DOLNA", "Kolor", 8));

            // A list of 100 colours joined by ^, far longer than the sample lists; saving the
            // editor unchanged must keep it whole as the third value.
            string kolory = string.Join("^", Enumerable.Range(1, 100).Select(i => "Kolor " + i));
            Field<CIni>("inIni").WriteValue("SZAFKA_DOLNA", "Nozki", "Nóżki\",\"Lista\",\"" + kolory + "\",\"{Nozki}\",\"2", true);
            Click(Ctl("SZAFKA_DOLNA-Nozki-_label"), "EdytujParametrToolStripMenuItem", Fill("TypeDefBtnClose"));
            Assert.Equal(kolory, Field<CIni>("inIni").ReadValue("SZAFKA_DOLNA", "Nozki", 3));

            // Deleting a parameter removes its key from the section and its label from the panel.
            Click(Ctl("WYMIARY-Plyta-_label"), "usuńIstniejacyParametrToolStripMenuItem", Fill("TypeDefBtnDel"));
            Assert.Equal("", Wiz("WYMIARY", "Plyta"));
            Assert.DoesNotContain("WYMIARY-Plyta-_label", Names("Flow_Parametry"));
        }

        [Fact]
        public void ParametersMoveUpDownToTopAndToBottom()
        {
            Open("Administrator");
            // Keys of SZAFKA_DOLNA in file order, joined by commas.
            Func<string> order = () => string.Join(",", Field<CIni>("inIni").ReadKeys("SZAFKA_DOLNA"));
            Func<string, string> move = item => { Click(Ctl("SZAFKA_DOLNA-Nozki-_label"), item); return order(); };
            // Moves act on Nozki one after another, each from the order the last one left: from
            // Wymiary,Naglowek2,Nazwa,Kolor,Nozki,Cokol, up one swaps Nozki and Kolor, and down
            // one swaps them back.
            Assert.Equal("Wymiary,Naglowek2,Nazwa,Nozki,Kolor,Cokol", move("przesunWGoreOJedenToolStripMenuItem"));
            Assert.Equal("Wymiary,Naglowek2,Nazwa,Kolor,Nozki,Cokol", move("przesunWDolOJedenToolStripMenuItem"));
            // To the top puts Nozki first in the file and its label first among the panel's
            // labels; to the bottom then puts it after Cokol.
            Assert.Equal("Nozki,Wymiary,Naglowek2,Nazwa,Kolor,Cokol", move("przesunNaGoreToolStripMenuItem"));
            Assert.Equal("SZAFKA_DOLNA-Nozki-_label", Names("Flow_Parametry").First(n => n.EndsWith("_label")));
            Assert.Equal("Wymiary,Naglowek2,Nazwa,Kolor,Cokol,Nozki", move("przesunNaDolToolStripMenuItem"));
        }

        [Fact]
        public void SettingsChangeTheWizardAndTheUnit()
        {
            Open("Administrator");
            Control types = Ctl("Flow_typy");
            // The first settings dialog is closed with button2 and changes nothing checked here;
            // the second sets unit cm and the wizard name.
            Click(types, "ustawieniaToolStripMenuItem", d => Find<Button>(d, "button2").PerformClick());
            Click(types, "ustawieniaToolStripMenuItem", Fill("jednostka_combo", "cm", "nazwaKreatora_textbox", "Kreator frontów", "TypeDefBtnClose"));
            // The unit goes to the program INI, not to the wizard copy, and shows in the status
            // bar; the wizard name becomes the window title.
            Assert.Equal("cm", Ini("xunit.ini", "General", "Jednostka"));
            Assert.Equal("", Wiz("General", "Jednostka"));
            Assert.EndsWith("cm", Field<ToolStripStatusLabel>("toolStripStatusLabelJedn").Text);
            Assert.Equal("Kreator frontów", form.Text);
        }

        [Fact]
        public void ParameterPresetsAreSavedAndRestored()
        {
            Open("Administrator");
            Control types = Ctl("Flow_typy");
            CIni output = new CIni(Path.Combine(Dir, "AdminParametry.ini"));
            // Without the file named Default_ plus the output INI's name, restoring factory
            // settings only shows a message box.
            File.Delete(Path.Combine(Dir, "Default_AdminParametry.ini"));
            Assert.Equal("MessageBoxForm", Click(types, "przywróćUstawieniaFabryczneToolStripMenuItem").Single().GetType().Name);
            output.WriteValue("Parametry", "{Nazwa}", "Moja", 1);
            // My settings are saved while the output file holds Moja; restoring them undoes the
            // later Inna, and the form shows the restored value.
            Click(types, "zapiszJakoMojeUstawieniaToolStripMenuItem");
            output.WriteValue("Parametry", "{Nazwa}", "Inna", 1);
            Click(types, "przywróćMojeUstawieniaToolStripMenuItem");
            Assert.Equal("Moja", Ctl("SZAFKA_DOLNA-Nazwa").Text);
            // A factory file holding only {Nazwa}="Fabryczna" is then what restoring factory
            // settings shows.
            File.WriteAllText(Path.Combine(Dir, "Default_AdminParametry.ini"), "[Parametry]\n{Nazwa}=\"Fabryczna\",\"2\"\n");
            Click(types, "przywróćUstawieniaFabryczneToolStripMenuItem");
            Assert.Equal("Fabryczna", Ctl("SZAFKA_DOLNA-Nazwa").Text);
        }

        [Fact]
        public void DatabaseAdminEditsMultipliersAndAccessories()
        {
            string db = Path.Combine(Dir, "UniversalMod.sdf");
            // The database is copied aside and put back in finally, so the edits made here do not
            // reach other tests even when an assertion fails.
            File.Copy(db, db + ".bak", true);
            try
            {
                // Database administrator mode, with SQLDEF_DGV as the root list.
                Open("AdministratorDB", "SQLDEF_DGV");
                // The multiplier dialog is modal: its last TextBox gets 1.5 and its AcceptButton
                // saves the value to tb__Settings.
                TestWindows.Run(() => Item("mnożnikiToolStripMenuItem1").PerformClick(), d => { d.Controls.OfType<TextBox>().Last().Text = "1.5"; d.AcceptButton.PerformClick(); });
                Assert.Equal("1.5", Query("SELECT Value FROM tb__Settings WHERE SettingName = 'KorekcjaCeny_mnoznik'"));

                // The accessory grid opens as a plain window, not a dialog, so it is found among
                // the open forms and the test closes it itself.
                Item("DBAccesoriesItem").PerformClick();
                DataGridSQL grid = Application.OpenForms.OfType<DataGridSQL>().Single();
                DataTable table = (DataTable)grid.Controls.OfType<DataGridView>().Single().DataSource;
                // One row is added through the grid, one edited and one deleted in its DataTable,
                // and the grid's single button then writes all three to tb_Accessory_PEKA.
                AddRow(grid.Controls.OfType<DataGridView>().Single(), "10.400");
                table.Select("ART_NO = '07.200'")[0]["NAME"] = "Kosz podwójny";
                table.Select("ART_NO = '07.100'")[0].Delete();
                TestWindows.Run(() => grid.Controls.OfType<Button>().Single().PerformClick());
                grid.Close();
                Assert.Equal("Kosz podwójny", Query("SELECT NAME FROM tb_Accessory_PEKA WHERE ART_NO = '07.200'"));
                Assert.Equal("0", Query("SELECT COUNT(*) FROM tb_Accessory_PEKA WHERE ART_NO = '07.100'"));
                Assert.Equal("1", Query("SELECT COUNT(*) FROM tb_Accessory_PEKA WHERE ART_NO = '10.400'"));

                Button save = Find<Button>(form, "btnSaveDB");
                Assert.True(save.Visible);
                // In the main window a price changed in the form's table dt and a row added in the
                // step grid are both written by btnSaveDB.
                Field<DataTable>("dt").Select("ART_NO = '09.300'")[0]["PRICE"] = 35;
                DataGridView step = Ctl("Flow_Parametry").Controls.OfType<DataGridView>().Single();
                AddRow(step, "10.500");
                TestWindows.Run(() => save.PerformClick());
                Assert.Equal("35", Query("SELECT PRICE FROM tb_Accessory_PEKA WHERE ART_NO = '09.300'"));
                Assert.Equal("1", Query("SELECT COUNT(*) FROM tb_Accessory_PEKA WHERE ART_NO = '10.500'"));

                // A click on a price cell is no link: the handler goes on to choose the row.
                step.FirstDisplayedScrollingColumnIndex = step.Columns["PRICE"].Index;
                // GetCellDisplayRectangle gives an empty rectangle for a column scrolled out of
                // view, hence the scroll above; HitTest then checks that the point really falls in
                // PRICE.
                Rectangle price = step.GetCellDisplayRectangle(step.Columns["PRICE"].Index, 0, false);
                Assert.Equal(step.Columns["PRICE"].Index, step.HitTest(price.X + 2, price.Y + 2).ColumnIndex);
                // Invoke wraps an exception from the handler in a TargetInvocationException, so
                // the test fails if the handler throws on this cell.
                TestWindows.Run(() => typeof(FormaGlowna).GetMethod("click_DataGridViewBySQLChoose", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { step, new MouseEventArgs(MouseButtons.Left, 1, price.X + 2, price.Y + 2, 0) }));
            }
            finally
            {
                form.Dispose();
                // The form is disposed first, then the saved copy overwrites every change made
                // above.
                File.Copy(db + ".bak", db, true);
            }
        }

        /// <summary>
        /// Clicks the grid's new row, types code there and clicks the first row, as a user does.
        /// </summary>
        private static void AddRow(DataGridView grid, string code)
        {
            // Selects the ART_NO cell of the empty new row at the bottom.
            Press(grid, grid.GetCellDisplayRectangle(grid.Columns["ART_NO"].Index, grid.NewRowIndex, false));
            // BeginEdit(true) opens the editor with its text selected, so setting Text replaces
            // it.
            grid.BeginEdit(true);
            grid.EditingControl.Text = code;
            // Clicking a cell in row 0 ends the edit and leaves the new row, which commits it to
            // the grid's data source.
            Press(grid, grid.GetCellDisplayRectangle(grid.Columns["NAME"].Index, 0, false));
        }

        private static void Press(DataGridView grid, Rectangle cell)
        {
            // A point 2 pixels inside the cell's corner, so the hit lands in that cell and not on
            // its border.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
            // OnMouseDown and OnMouseUp are protected; calling both does to selection and editing
            // what a real click does.
            typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
            typeof(DataGridView).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
        }

        private static string Query(string sql)
        {
            // Data Source is a bare file name, so it is looked up from the current directory,
            // which must be the application folder for this to read the database used above.
            using (var conn = new System.Data.SqlServerCe.SqlCeConnection("Data Source=UniversalMod.sdf"))
            {
                conn.Open();
                return Convert.ToString(new System.Data.SqlServerCe.SqlCeCommand(sql, conn).ExecuteScalar());
            }
        }
    }
}
