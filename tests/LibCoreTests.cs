using System;
using System.Data;
using System.IO;
using libCore.Basic;
using libCore.DataSources;
using libCore.Settings;
using libCore.Translation;
using Xunit;

namespace Tests
{
    public class LibCoreTests
    {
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

        public class TestTranslation : TranslatorBase
        {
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
                Assert.Contains("<text id=\"MISSING\">**missing</text>", File.ReadAllText(file));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void Xml2DataSetReadsPlanitXmlIntoItsTables()
        {
            string file = TempFile("<planit><DANE_NAGLOWKOWE><NUMER atr=\"n\">12</NUMER></DANE_NAGLOWKOWE>"
                + "<KOLUMNY><KOLUMNA1 atr=\"a\">KOD</KOLUMNA1><KOLUMNA2 atr=\"b\">ILOSC</KOLUMNA2></KOLUMNY><IK>2</IK>"
                + "<DANE><W1><KOLUMNA1>A1</KOLUMNA1><KOLUMNA2>3</KOLUMNA2></W1><W2><KOLUMNA1>B2</KOLUMNA1><KOLUMNA2>5</KOLUMNA2></W2></DANE></planit>");
            try
            {
                Xml2DataSet xds = new Xml2DataSet();
                xds.DestinationObject = new DataSet();
                xds.SourceObject = file;
                xds.ConvertData();
                DataTable header = xds.DestinationObject.Tables["planit/DANE_NAGLOWKOWE"];
                Assert.Equal("planit/DANE_NAGLOWKOWE/NUMER", header.Rows[0]["data_XPath"]);
                Assert.Equal("12", header.Rows[0]["data_VALUE"]);
                Assert.Equal("n", header.Rows[0]["data_AtrValue"]);
                Assert.Equal("ILOSC", xds.DestinationObject.Tables["planit/KOLUMNY"].Rows[1]["data_Column_Name"]);
                DataTable rows = xds.DestinationObject.Tables["planit/DANE"];
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal("B2", rows.Rows[1]["KOD"]);
                Assert.Equal("5", rows.Rows[1]["ILOSC"]);
                Assert.Equal("W2", rows.Rows[1]["~~NodeName"]);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void Xml2DataSetWithoutDestinationFailsWithErrorStatus()
        {
            Xml2DataSet xds = new Xml2DataSet();
            xds.SourceObject = "planit.xml";
            Assert.Throws<Exception>(() => xds.ConvertData());
            Assert.Equal(DataConvertStatus.Error, xds.Status);
        }

        [Fact]
        public void MathParserKeepsPrecedenceAndParentheses()
        {
            MathParser mp = new MathParser();
            Assert.True(mp.Evaluate("2 + 3*(4 - 1,5) / -2"));
            Assert.Equal(-1.75, mp.Result, 10);
        }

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
