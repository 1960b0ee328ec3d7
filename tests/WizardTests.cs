/*
 * Drives the FormaGlowna wizard through its non-public event handlers, each test on its own copy
 * of the sample INI files, database and door file. Open points xunit.ini at the copies and makes
 * their folder the working directory, so Sql's relative database path reaches the copy the form
 * uses. Tests choose tiles, press Next and Back, and read outIni and defIni; Sql edits the copy
 * between steps to reach missing-row and failing-formula cases. xunit builds an instance per test
 * and calls Dispose after it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UniversalMod;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The user's wizard driven through FormaGlowna's own handlers on a copy of the sample data:
    /// xunit.ini (the runner's config INI) names the copied INI files, and the working folder holds
    /// the copied database and door files.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// Captured at construction, before Open changes the process-wide working directory, so
        /// that Dispose can restore it.
        /// </summary>
        private readonly string home = Environment.CurrentDirectory;
        private FormaGlowna form;

        private void Open(string name, string accessoryMode = "0")
        {
            string dir = Path.Combine(Application.StartupPath, "wizard", name);
            Directory.CreateDirectory(dir);
            string config = File.ReadAllText(Path.Combine(Application.StartupPath, "UniversalMod.ini"));
            foreach (string file in new[] { "Kreator.ini", "Parametry.ini", "Definicje.ini", "UniversalMod.sdf", "door.xml" })
            {
                File.Copy(Path.Combine(Application.StartupPath, file), Path.Combine(dir, file), true);
                // Only quoted file names are rewritten, each to its path under wizard and the
                // test's folder name.
                config = config.Replace("\"" + file + "\"", "\"wizard/" + name + "/" + file + "\"");
            }
            // The accessory tests pass "1" here; the other tests keep "0".
            config = config.Replace("objLinkAccessoryMode=\"0\"", "objLinkAccessoryMode=\"" + accessoryMode + "\"");
            File.WriteAllText(Path.Combine(Application.StartupPath, "xunit.ini"), config);
            // Set before the form starts, so relative paths used by the form and by Sql resolve
            // inside the copied folder.
            Environment.CurrentDirectory = dir;
            Start();
        }

        private void Start()
        {
            form = new FormaGlowna();
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Start may have replaced form, so this disposes the latest one before the working
            // directory goes back.
            form.Dispose();
            Environment.CurrentDirectory = home;
        }

        private object Call(string method, object sender)
        {
            // Each handler gets the sender and EventArgs.Empty; an exception thrown inside it
            // reaches the test wrapped in TargetInvocationException.
            return typeof(FormaGlowna).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new[] { sender, EventArgs.Empty });
        }

        private Control Find(string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        private string[] Tiles()
        {
            return Find("Flow_typy").Controls.Cast<Control>().Select(c => c.Name).ToArray();
        }

        private void Choose(string tile)
        {
            // The tile found by name is passed as the sender, as a click on it would pass it.
            Call("wybranyTypDef", Find("Flow_typy").Controls[tile]);
        }

        /// <summary>
        /// Next reads Form.ActiveForm, so the form gets the focus first.
        /// </summary>
        private void Next()
        {
            TestWindows.Focus(form);
            Call("button1_Click", null);
        }

        /// <summary>
        /// Runs sql on the wizard's copy of the database.
        /// </summary>
        private static void Sql(string sql)
        {
            // The relative Data Source resolves in the working directory that Open set.
            using (var conn = new System.Data.SqlServerCe.SqlCeConnection("Data Source=UniversalMod.sdf"))
            {
                conn.Open();
                new System.Data.SqlServerCe.SqlCeCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Left-clicks the cell of column in row of the grid, through the form's grid handler.
        /// </summary>
        private void Click(DataGridView grid, int column, int row)
        {
            // The column is scrolled into view first because GetCellDisplayRectangle returns an
            // empty rectangle for a cell that isn't displayed; the point 2 px inside the cell then
            // falls on it.
            grid.FirstDisplayedScrollingColumnIndex = column;
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            TestWindows.Focus(form);
            typeof(FormaGlowna).GetMethod("click_DataGridViewBySQLChoose", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
        }

        [Fact]
        public void StartingAgainAfterALowerTileWasChosenShowsTheTypesScrolledBackToIt()
        {
            Open("scroll");
            ((FlowLayoutPanel)Find("Flow_typy")).AutoScrollPosition = new Point(0, 150);
            Choose("AKCESORIA");
            form.Dispose();
            // A new form on the same config must scroll Flow_typy back to the AKCESORIA tile
            // chosen before the old form was disposed.
            Start();
            Assert.True(form.Visible);
            Assert.Equal(-150, ((FlowLayoutPanel)Find("Flow_typy")).AutoScrollPosition.Y);
        }

        [Fact]
        public void ChoosingATypeTileShowsItsParametersAndKeepsTheChoice()
        {
            Open("type");
            Choose("SLUPEK");
            Assert.Equal("SLUPEK", form.ostatnioWybrany);
            Assert.Contains(Find("Flow_Parametry").Controls.Cast<Control>(), c => c.Name == "SLUPEK-Polki");
            // The choice is stored in outIni under section DefTypeChoice, key Root.
            Assert.Equal("SLUPEK", form.outIni.ReadValue("DefTypeChoice", "Root", 1));
        }

        [Fact]
        public void MathButtonAndMathFieldsComputeFromTheEnteredValues()
        {
            Open("math");
            Choose("SLUPEK");
            ((NumericUpDown)Find("WYMIARY-Wysokosc")).Value = 1436;
            Call("WykonajBtn_Click", Find("SLUPEK-PolkiAuto"));
            // Round((1436 - 2*18) / 350) shelves; the door height is 1436 - 2*18 - 40 - 40.
            Assert.Equal("4", form.outIni.ReadValue("Parametry", "{Polki}", 1));
            // Traced: (1436 - 36) / 350 = 4 shelves, and 1436 - 36 - 80 = 1320 for the door.
            Assert.Equal(4, ((NumericUpDown)Find("SLUPEK-Polki")).Value);
            Assert.Equal("1320", Find("DRZWI_PRZESUWNE-FrontyZ").Text);
        }

        [Fact]
        public void NextSavesTheStepAndShowsTheNextOneAndBackReturns()
        {
            Open("nextback");
            Choose("SZAFKA_GORNA");
            ((NumericUpDown)Find("WYMIARY-Szerokosc")).Value = 800;
            Next();
            Assert.Equal("Wybierz rodzaj frontu", Find("Label_Pytanie").Text);
            Assert.Equal(new[] { "FRONT_GLADKI", "FRONT_FREZOWANY" }, Tiles());
            // Next writes the width 800 as {X}, and the chosen type as {Root}, in Parametry.
            Assert.Equal("800", form.outIni.ReadValue("Parametry", "{X}", 1));
            Assert.Equal("SZAFKA_GORNA", form.outIni.ReadValue("Parametry", "{Root}", 1));
            // Back returns to the root question and keeps SZAFKA_GORNA as the last choice.
            Call("button2_Click", null);
            Assert.Equal("Wybierz typ szafki", Find("Label_Pytanie").Text);
            Assert.Equal("SZAFKA_GORNA", form.ostatnioWybrany);
        }

        [Fact]
        public void FinishOnACloseStepWritesTheComputedDefinition()
        {
            Open("finish");
            ((NumericUpDown)Find("WYMIARY-Szerokosc")).Value = 800;
            Next();
            Choose("FRONT_FREZOWANY");
            Next();
            // Finishing on a closing step ends the form with OK and names the built definition
            // TEMP_DEF_0.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("TEMP_DEF_0", form.outIni.ReadValue("Opcje", "Schemat", 1));
            Assert.Equal("FRONT_FREZOWANY-Klasyczny", form.outIni.ReadValue("Opcje", "Schemat_origin", 1));
            // Front (800 - 2*2) / 1 wide, the body's inner width 800 - 2*18, the frame 796 - 120.
            Assert.Equal("796", form.defIni.ReadValue("TEMP_DEF_0", "Front", 2));
            // A def: row points at a nested section, here TEMP_DEF_1, and a param: row at
            // TEMP_PARAM_0; traced, 800 - 4 = 796 for the front, 800 - 36 = 764 for Wieniec_D and
            // 796 - 120 = 676 for the frame.
            Assert.Equal("def:TEMP_DEF_1", form.defIni.ReadValue("TEMP_DEF_0", "Korpus", 1));
            Assert.Equal("764", form.defIni.ReadValue("TEMP_DEF_1", "Wieniec_D", 2));
            Assert.Equal("param:TEMP_PARAM_0", form.defIni.ReadValue("TEMP_DEF_0", "Frez", 1));
            Assert.Equal("676", form.defIni.ReadValue("TEMP_PARAM_0", "Ramka", 3));
        }

        [Fact]
        public void AnAccessoryChosenFromTheDatabaseGoesIntoTheDefinitionWithItsPrice()
        {
            Open("accessory", "1");
            Choose("AKCESORIA");
            Next();
            Assert.Equal(new[] { "WNEKA", "SZUFLADA" }, Tiles());
            Call("wybranyPictureBoxMultiChoice", Find("WNEKA-Akc_1"));
            // 120 * 100 * KorekcjaCeny_mnoznik 1.2 + 0; the space's front FRONT_D1 gets its NEW_SZ.
            Assert.Equal("mod:SetRetailPriceExVAT@TEMP_DEF_ACCESSORY_1@14400", form.defIni.ReadValue("DEF_07.200_WNEKA", "SetRetailPriceExVAT", 1));
            Assert.Contains("@600;200;FRONT_D1_SZ;kTrue", form.defIni.ReadValue("DEF_07.200_WNEKA", "RemoveDrawingMod_newFront_0", 1));
            Next();
            // The next Next links the accessory section into the definition as TEMP_DEF_1 under
            // key WNEKA.
            Assert.Equal("def:TEMP_DEF_1", form.defIni.ReadValue("TEMP_DEF_0", "WNEKA", 1));
            Assert.Equal("416", form.defIni.ReadValue("TEMP_DEF_1", "Kosz", 4));
        }

        [Fact]
        public void AnAccessoryMissingFromTheTablesKeepsItsFrontAndCostsNothing()
        {
            Open("accessorymissing", "1");
            Choose("AKCESORIA");
            Next();
            // With no replacement for the space's front FRONT_D1 (a null or no row) it stays.
            Sql("UPDATE tb_CatalogueDoors_1 SET NEW_SZ = NULL WHERE SOURCE_NO = 'FRONT_D1'");
            Call("wybranyPictureBoxMultiChoice", Find("WNEKA-Akc_1"));
            // A NULL NEW_SZ leaves FRONT_D1 itself in the entry, and so does the deleted row
            // below.
            Assert.Contains("@600;200;FRONT_D1;kTrue", form.defIni.ReadValue("DEF_07.200_WNEKA", "RemoveDrawingMod_newFront_0", 1));
            Sql("DELETE FROM tb_CatalogueDoors_1 WHERE SOURCE_NO = 'FRONT_D1'");
            Call("wybranyPictureBoxMultiChoice", Find("WNEKA-Akc_1"));
            Assert.Contains("@600;200;FRONT_D1;kTrue", form.defIni.ReadValue("DEF_07.200_WNEKA", "RemoveDrawingMod_newFront_0", 1));
            // An article with no accessory row keeps the price 0.
            Sql("DELETE FROM tb_Accessory_PEKA WHERE ART_NO = '07.200'");
            Call("wybranyPictureBoxMultiChoice", Find("WNEKA-Akc_1"));
            // With the accessory row gone, the price written is 0.
            Assert.Equal("mod:SetRetailPriceExVAT@TEMP_DEF_ACCESSORY_1@0", form.defIni.ReadValue("DEF_07.200_WNEKA", "SetRetailPriceExVAT", 1));
        }

        [Fact]
        public void AnAccessoryChosenFromTheListGoesIntoTheDefinition()
        {
            Open("grid");
            // Clears the link of 07.100 and removes FRONT_D1's door row before the wizard reads
            // them.
            Sql("UPDATE tb_Accessory_PEKA SET WWW = '' WHERE ART_NO = '07.100'");
            Sql("DELETE FROM tb_CatalogueDoors_1 WHERE SOURCE_NO = 'FRONT_D1'");
            Choose("AKCESORIA_LISTA");
            Next();
            Choose("WNEKA");
            DataGridView grid = Find("Flow_Parametry").Controls.OfType<DataGridView>().Single();
            // A click on an empty link opens nothing and picks the row; its front has no
            // replacement row and keeps its drawing.
            Assert.Empty(TestWindows.Run(() => Click(grid, grid.Columns.OfType<DataGridViewLinkColumn>().Single().Index, 0)));
            Assert.Equal("def:DEF_07.100_WNEKA", form.defIni.ReadValue("TEMP_DEF_ACCESSORY", "WNEKA", 1));
            Assert.Contains("@600;200;FRONT_D1;kTrue", form.defIni.ReadValue("DEF_07.100_WNEKA", "RemoveDrawingMod_newFront_0", 1));
            // The first door's mirror field may be the side number alone.
            form.lastChoice.doorRectangleString = form.lastChoice.doorRectangleString.Replace(";380@0;", ";380;");
            Assert.Empty(TestWindows.Run(() => Click(grid, grid.Columns["NAME"].Index, 1)));
            // The row-1 article, 07.200, is priced 14400, as in the picture-tile test.
            Assert.Equal("mod:SetRetailPriceExVAT@TEMP_DEF_ACCESSORY_1@14400", form.defIni.ReadValue("DEF_07.200_WNEKA", "SetRetailPriceExVAT", 1));
            // A price formula that fails is reported, and no price is written.
            Sql("UPDATE tb__Settings SET Value = 'abc' WHERE SettingName = 'KorekcjaCeny_mnoznik'");
            // The multiplier 'abc' makes the price formula fail for the row-2 article, 09.300.
            Assert.NotEmpty(TestWindows.Run(() => Click(grid, grid.Columns["NAME"].Index, 2)));
            Assert.Equal("", form.defIni.ReadValue("DEF_09.300_WNEKA", "SetRetailPriceExVAT", 1));
        }

        [Fact]
        public void APictureAccessoryWithAFailingPriceFormulaFailsAndClosesTheDatabase()
        {
            Open("badprice", "1");
            Sql("UPDATE tb__Settings SET Value = 'abc' WHERE SettingName = 'KorekcjaCeny_mnoznik'");
            Choose("AKCESORIA");
            Next();
            // Call's reflection wraps the handler's exception, hence TargetInvocationException;
            // even so, no price may be written and the connection must end up closed.
            Assert.Throws<TargetInvocationException>(() => Call("wybranyPictureBoxMultiChoice", Find("WNEKA-Akc_1")));
            Assert.Equal("", form.defIni.ReadValue("DEF_07.200_WNEKA", "SetRetailPriceExVAT", 1));
            Assert.Equal(System.Data.ConnectionState.Closed, form.connSdf.State);
        }

        [Fact]
        public void ASpaceFormulaThatFailsIsReportedAndClosesTheDatabase()
        {
            Open("badspace", "1");
            // The formula '{X}-' ends in an operator, which fails when Next evaluates the space
            // size.
            Sql("UPDATE tb_Space_D600 SET SpaceDimX = '{X}-' WHERE SpaceName = 'WNEKA'");
            Choose("AKCESORIA");
            Assert.NotEmpty(TestWindows.Run(Next));
            Assert.Equal(System.Data.ConnectionState.Closed, form.connSdf.State);
        }

        [Fact]
        public void DoorEditorRunFillsTheFrontParameters()
        {
            Open("doors");
            Choose("SLUPEK");
            Call("WykonajProcBtn_Click", Find("DRZWI_PRZESUWNE-Edytor"));
            // Two fronts (564 + 30) / 2 wide and 720 - 36 - 80 high, each one whole panel.
            Assert.Equal(new[] { "TEMP_PARAM_1", "TEMP_PARAM_2" }, form.defIni.ReadKeys("TEMP_PARAM_START"));
            Assert.Equal("297", form.defIni.ReadValue("TEMP_PARAM_2", "101xx", 2));
            Assert.Equal("604", form.defIni.ReadValue("TEMP_PARAM_2", "121xx", 3));
        }

        [Fact]
        public void NumericFieldsFallBackToTheRangeAndBadFormulasThrow()
        {
            Open("numeric");
            // Before the type is chosen, {X} is cleared and {Z} is given a value that isn't a
            // plain number.
            form.outIni.WriteValue("Parametry", "{X}", "", true);
            form.outIni.WriteValue("Parametry", "{Z}", "5000\",\"1", true);
            Choose("SZAFKA_GORNA");
            Assert.Equal(300, ((NumericUpDown)Find("WYMIARY-Szerokosc")).Value);
            Assert.Equal(2400, ((NumericUpDown)Find("WYMIARY-Wysokosc")).Value);
            // The value the field falls back to is also written back to outIni.
            Assert.Equal("2400", form.outIni.ReadValue("Parametry", "{Z}", 1));
            Assert.Throws<FormatException>(() => form.Oblicz("600-"));
            // Oblicz throws FormatException both for a trailing operator and for empty input.
            Assert.Throws<FormatException>(() => form.Oblicz(""));
        }

        [Fact]
        public void MissingSectionsAndParametersGiveNothing()
        {
            Open("missing");
            // An existing section is prepared into TEMP_DEF_0, index 0, and brings its Front key
            // along.
            form.PrepareDefinition("FRONT_GLADKI-Standard", 0, "", "", "");
            Assert.Contains("Front", form.defIni.ReadKeys("TEMP_DEF_0"));
            form.PrepareDefinition("BRAK", 0, "", "", "");
            // A section that doesn't exist leaves TEMP_DEF_0 without Front; ReadKeys then gives
            // back only an empty name.
            Assert.Equal(new[] { "" }, form.defIni.ReadKeys("TEMP_DEF_0"));
            // The unknown {Brak} adds nothing, and what remains, 5cm, is expected to come out as
            // 50.
            Assert.Equal("50", form.Oblicz(form.PodstawZmienne("{Brak}+5cm")));
        }

        [Fact]
        public void TheOlderPrepareDefinitionPointsANestedRowAtTheSectionItPrepared()
        {
            Open("older");
            // Values are written quoted; a def: value points one section at another, building a
            // three-level chain.
            form.defIni.WriteValue("OLD_A", "Dziecko", "\"def:OLD_B\"", false);
            form.defIni.WriteValue("OLD_B", "Wnuk", "\"def:OLD_C\"", false);
            form.defIni.WriteValue("OLD_C", "Polka", "\"PLYTA\"", false);
            // With index 5, the top section OLD_A is prepared into TEMP_DEF_5, while its nested
            // sections take numbers from 1 upward.
            form.PrepareDefinition__("OLD_A", 5);
            // OLD_B went to TEMP_DEF_1, and its own nested row to TEMP_DEF_2.
            Assert.Equal("def:TEMP_DEF_1", form.defIni.ReadValue("TEMP_DEF_5", "Dziecko", 1));
            Assert.Equal("def:TEMP_DEF_2", form.defIni.ReadValue("TEMP_DEF_1", "Wnuk", 1));
        }
    }
}
