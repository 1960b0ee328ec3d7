/*
 * Tests several libCore parts: persistence of the static ProgramSettings and its group
 * serialization, XmlParser on a file that does not exist yet, translators filling their fields
 * from XML, Xml2DataSet turning planit XML into DataSet tables and exporting them back,
 * TreeViewExtend, and MathParser. Tests that change shared static settings restore them in
 * finally. The re-import test answers the importer's message boxes from a WinForms timer while the
 * modal box is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using libATools.JALMERIX.Data.Xml;
using libCore.Basic;
using libCore.DataSources;
using libCore.Forms.TreeViewEx;
using libCore.Settings;
using libCore.Translation;
using Xunit;

namespace Tests
{
    public class LibCoreTests
    {
        /// <summary>
        /// Builds a random name under the temp folder. When xml is null, no file is written, so the
        /// code under test must create it.
        /// </summary>
        static string TempFile(string xml)
        {
            string file = Path.Combine(Path.GetTempPath(), "core_" + Path.GetRandomFileName() + ".xml");
            if (xml != null) File.WriteAllText(file, xml);
            return file;
        }

        [Fact]
        public void ProgramSettingsSavedAreLoadedBack()
        {
            string file = TempFile(null);
            try
            {
                // ProgramSettings.Data is static. The value is overwritten with "changed" after
                // saving, so the assertion proves LoadData read it back from the file rather than
                // keeping it in memory.
                ProgramSettings.Data["LibCoreTest"]["Value"] = "saved";
                ProgramSettings.Data.SearchPath.Add("/tmp/libcore");
                ProgramSettings.SaveData(file);
                ProgramSettings.Data["LibCoreTest"]["Value"] = "changed";
                ProgramSettings.LoadData(file);
                Assert.Equal("saved", ProgramSettings.Data["LibCoreTest"]["Value"]);
                Assert.Contains("/tmp/libcore", ProgramSettings.Data.SearchPath);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ProgramSettingsGroupKeepsItsAttributeNamesThroughSerialization()
        {
            ProgramSettingsGroup group = new ProgramSettingsGroup("G");
            group.AddProperty("a", "1");
            group.AddProperty("b", "2");
            // Round trip: GetObjectData, then the serialization constructor, then GetObjectData
            // again. The attribute names come back joined by ';' in the order they were added.
            SerializationInfo info = new SerializationInfo(typeof(ProgramSettingsGroup), new FormatterConverter());
            group.GetObjectData(info, new StreamingContext());
            ProgramSettingsGroup back = new ProgramSettingsGroup(info, new StreamingContext());
            SerializationInfo again = new SerializationInfo(typeof(ProgramSettingsGroup), new FormatterConverter());
            back.GetObjectData(again, new StreamingContext());
            Assert.Equal("G", again.GetString("GroupName"));
            Assert.Equal("a;b", again.GetString("CurrentAttributes"));
        }

        [Fact]
        public void XmlParserForNewFileSavesFirstNodeAsRoot()
        {
            string file = TempFile(null);
            try
            {
                // With no file on disk, the first element of the path becomes the document root,
                // so "root/item" produces <root><item>v</item></root>.
                new XmlParser().CreateParser(file).AddNode("root/item", "v");
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(file);
                Assert.Equal("v", doc.SelectSingleNode("/root/item").InnerText);
            }
            finally { File.Delete(file); }
        }

        public class TestTranslation : TranslatorBase
        {
            /// <summary>
            /// Each public string field is looked up with its own name in place of {0} in XPath.
            /// The field's starting value is the text written back to the file when that id is
            /// absent.
            /// </summary>
            public string HELLO = "**hello";
            public string MISSING = "**missing";
            public TestTranslation() { XPath = "//tlumaczenia/program[@name='Test']/text[@id='{0}']"; }
        }

        [Fact]
        public void TranslatorReadsTextFromXmlAndAddsMissingOneInAdminMode()
        {
            string file = TempFile("<tlumaczenia><program name=\"Test\"><text id=\"HELLO\">Witaj</text></program></tlumaczenia>");
            try
            {
                TestTranslation t = new TestTranslation();
                TranslationGroup group = new TranslationGroup();
                group["Test"] = t;
                group.File = file;
                Assert.Equal("Witaj", t.HELLO);
                // No text node with id MISSING exists, so the group appends one to the file, using
                // the field's starting value.
                Assert.Contains("<text id=\"MISSING\">**missing</text>", File.ReadAllText(file));

                // A file whose extension is written in upper case is read as XML too.
                File.Move(file, file = Path.ChangeExtension(file, ".XML"));
                // The move above passes the old path first and only then reassigns file to the
                // .XML path, so finally deletes the renamed file. RuntimeType is shared state and
                // is put back to Normal in finally.
                ProgramSettings.RuntimeType = RuntimeType.Silent;
                TestTranslation upper = new TestTranslation();
                group["Test"] = upper;
                group.File = file;
                Assert.Equal("Witaj", upper.HELLO);
            }
            finally { ProgramSettings.RuntimeType = RuntimeType.Normal; File.Delete(file); }
        }

        [Fact]
        public void Xml2DataSetReadsPlanitXmlIntoItsTables()
        {
            // The layout holds header values in DANE_NAGLOWKOWE, column names with atr attributes
            // in KOLUMNY, the column count in IK, and data rows W1 and W2 whose KOLUMNAn children
            // take their names from KOLUMNY.
            string file = TempFile("<planit><DANE_NAGLOWKOWE><NUMER atr=\"n\">12</NUMER></DANE_NAGLOWKOWE>"
                + "<KOLUMNY><KOLUMNA1 atr=\"a\">KOD</KOLUMNA1><KOLUMNA2 atr=\"b\">ILOSC</KOLUMNA2></KOLUMNY><IK>2</IK>"
                + "<DANE><W1><KOLUMNA1>A1</KOLUMNA1><KOLUMNA2>3</KOLUMNA2></W1><W2><KOLUMNA1>B2</KOLUMNA1><KOLUMNA2>5</KOLUMNA2></W2></DANE></planit>");
            try
            {
                Xml2DataSet xds = new Xml2DataSet();
                xds.DestinationObject = new DataSet();
                xds.SourceObject = file;
                xds.ConvertData();
                // Tables are named by the slash path of their source element. The header table
                // keeps, for each child, its path, text and atr value.
                DataTable header = xds.DestinationObject.Tables["planit/DANE_NAGLOWKOWE"];
                Assert.Equal("planit/DANE_NAGLOWKOWE/NUMER", header.Rows[0]["data_XPath"]);
                Assert.Equal("12", header.Rows[0]["data_VALUE"]);
                Assert.Equal("n", header.Rows[0]["data_AtrValue"]);
                // KOLUMNY rows keep file order, so row 1 is KOLUMNA2, which maps to ILOSC.
                Assert.Equal("ILOSC", xds.DestinationObject.Tables["planit/KOLUMNY"].Rows[1]["data_Column_Name"]);
                DataTable rows = xds.DestinationObject.Tables["planit/DANE"];
                Assert.Equal(2, rows.Rows.Count);
                // Data columns carry the names taken from KOLUMNY, and the ~~NodeName column keeps
                // each row's element name.
                Assert.Equal("B2", rows.Rows[1]["KOD"]);
                Assert.Equal("5", rows.Rows[1]["ILOSC"]);
                Assert.Equal("W2", rows.Rows[1]["~~NodeName"]);
            }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// In this layout W1 has no KOLUMNA2, and KOLUMNA1 carries an extra extend attribute, to
        /// test short rows and attribute round trips.
        /// </summary>
        const string TwoColumns = "<planit><DANE_NAGLOWKOWE><NUMER>12</NUMER></DANE_NAGLOWKOWE>"
            + "<KOLUMNY><KOLUMNA1 atr=\"a\" extend=\"x\">KOD</KOLUMNA1><KOLUMNA2 atr=\"b\">ILOSC</KOLUMNA2></KOLUMNY><IK>2</IK>"
            + "<DANE><W1><KOLUMNA1>A1</KOLUMNA1></W1><W2><KOLUMNA1>B2</KOLUMNA1><KOLUMNA2>5</KOLUMNA2></W2></DANE></planit>";

        /// <summary>
        /// Deletes the source file even when ConvertData throws, and returns the converter so a
        /// test can call Export on the same instance.
        /// </summary>
        static Xml2DataSet Import(DataSet ds, string xml)
        {
            string file = TempFile(xml);
            Xml2DataSet xds = new Xml2DataSet();
            xds.DestinationObject = ds;
            xds.SourceObject = file;
            try { xds.ConvertData(); }
            finally { File.Delete(file); }
            return xds;
        }

        [Fact]
        public void Xml2DataSetKeepsShortRowsAndColumnExtendThroughExport()
        {
            DataSet ds = new DataSet();
            Xml2DataSet xds = Import(ds, TwoColumns);
            DataTable rows = ds.Tables["planit/DANE"];
            // The missing cell becomes an empty string instead of dropping the row, and the values
            // follow the column order KOD, ILOSC, ~~NodeName.
            Assert.Equal(new object[] { "A1", "", "W1" }, rows.Rows[0].ItemArray);
            // Export is given a table named dtResult, here a renamed copy of the imported rows.
            DataTable result = rows.Copy();
            result.TableName = "dtResult";
            ds.Tables.Add(result);
            string file = TempFile(null);
            try
            {
                xds.Export(file);
                string xml = File.ReadAllText(file);
                Assert.Contains("<KOLUMNA1 atr=\"a\" extend=\"x\">KOD</KOLUMNA1>", xml);
                Assert.Contains("<W1>", xml);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void Xml2DataSetReimportReplacesOnYesAndKeepsTablesOnCancel()
        {
            DataSet ds = new DataSet();
            Import(ds, TwoColumns);
            // answers[0] is the button to press. It is Yes for the first re-import and Cancel
            // after the first entry is removed.
            List<DialogResult> answers = new List<DialogResult> { DialogResult.Yes, DialogResult.Cancel };
            int asked = 0;
            HashSet<Form> seen = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, and the message box's modal loop keeps
            // dispatching those ticks, so the handler runs while the box is open.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                // seen.Add returns false for a box already handled, so each box is answered and
                // counted once even if it is still visible on the next tick.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.Visible && seen.Add(f)).ToArray())
                {
                    asked++;
                    // Removing the mnemonic ampersand lets a caption such as &Yes match
                    // DialogResult.Yes.ToString().
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answers[0].ToString()).PerformClick();
                }
            };
            timer.Start();
            try
            {
                // This import adds a third column, CENA, raises IK to 3 and gives W2 the value 9.
                // The tables now differ, so one question is asked, and Yes replaces them with the
                // three-column layout.
                Import(ds, TwoColumns.Replace("</KOLUMNY><IK>2", "<KOLUMNA3 atr=\"c\">CENA</KOLUMNA3></KOLUMNY><IK>3").Replace("<KOLUMNA2>5</KOLUMNA2>", "<KOLUMNA2>5</KOLUMNA2><KOLUMNA3>9</KOLUMNA3>"));
                DataTable rows = ds.Tables["planit/DANE"];
                Assert.Equal(new[] { "KOD", "ILOSC", "CENA", "~~NodeName" }, rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new object[] { "B2", "5", "9", "W2" }, rows.Rows[1].ItemArray);
                Assert.Equal(1, asked);

                answers.RemoveAt(0);
                // Importing the two-column file again asks a second time, and Cancel leaves the
                // three-column tables as they were: three KOLUMNY rows and CENA 9 in W2.
                Import(ds, TwoColumns);
                Assert.Equal(2, asked);
                Assert.Equal(3, ds.Tables["planit/KOLUMNY"].Rows.Count);
                Assert.Equal(new object[] { "B2", "5", "9", "W2" }, ds.Tables["planit/DANE"].Rows[1].ItemArray);
            }
            finally { timer.Stop(); }
        }

        [Fact]
        public void TreeViewExtendDrawsPlainNodesAndEmptiesOnNullSource()
        {
            TreeViewExtend view = new TreeViewExtend();
            DataTable t = new DataTable();
            t.Columns.Add("KOD");
            t.Rows.Add("A1");
            view.DataSource = t;
            // Each plain node's text is built as column name, colon, value; after that, a null
            // source clears all nodes.
            Assert.Equal("KOD: A1", Assert.Single(view.Nodes.Cast<TreeNode>()).Text);
            view.DataSource = null;
            Assert.Empty(view.Nodes);

            using (Bitmap bmp = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                DrawTreeNodeEventArgs e = new DrawTreeNodeEventArgs(g, new TreeNode("DANE"), new Rectangle(0, 0, 10, 10), 0);
                // OnDrawNode is protected and is reached through reflection, with its overload
                // chosen by the argument type. For this node the control leaves drawing to the
                // default.
                typeof(TreeViewExtend).GetMethod("OnDrawNode", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DrawTreeNodeEventArgs) }, null).Invoke(view, new object[] { e });
                Assert.True(e.DrawDefault);
            }
        }

        [Fact]
        public void Xml2DataSetWithoutDestinationFailsWithErrorStatus()
        {
            Xml2DataSet xds = new Xml2DataSet();
            xds.SourceObject = "planit.xml";
            // Assert.Throws requires exactly Exception, not a subclass, and the failure must also
            // leave Status at Error.
            Assert.Throws<Exception>(() => xds.ConvertData());
            Assert.Equal(DataConvertStatus.Error, xds.Status);
        }

        [Fact]
        public void MathParserKeepsPrecedenceAndParentheses()
        {
            MathParser mp = new MathParser();
            // The comma is the decimal separator, and unary minus follows the division: 4 - 1.5 =
            // 2.5, times 3 is 7.5, divided by -2 is -3.75, plus 2 gives -1.75.
            Assert.True(mp.Evaluate("2 + 3*(4 - 1,5) / -2"));
            Assert.Equal(-1.75, mp.Result, 10);
        }

        /// <summary>
        /// Covers a trailing operator, an unclosed parenthesis, an unknown token, division by zero
        /// and empty input; each must make Evaluate return false.
        /// </summary>
        [Theory]
        [InlineData("2+")]
        [InlineData("(1,5")]
        [InlineData("3 x 4")]
        [InlineData("1/0")]
        [InlineData("")]
        public void MathParserRefusesBadInput(string expression)
        {
            Assert.False(new MathParser().Evaluate(expression));
        }
    }
}
