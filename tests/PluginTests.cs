/*
 * Loads the XML import, XML export and report plug-in DLLs through ModuleMenager and checks which
 * list each plug-in lands in. It then drives the importer and exporter on a small planit document.
 * The round trip imports the document and adds an edited copy of planit/DANE as dtResult. It
 * exports that and imports the output again, expecting the edited rows and the unchanged header
 * and column tables back. A last test checks that export writes nothing while dtResult is missing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using libCore.Interfaces;
using libCore.Modules;
using libCore.Settings;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Sample import input: a header, a KOLUMNY list naming the columns KOD and ILOSC, and two
        /// data rows, P-600 with 2 and U-001 with 4.
        /// </summary>
        const string Planit = "<?xml version='1.0' encoding='windows-1250'?><planit><DANE_NAGLOWKOWE><ZLECENIE atr='nr'>15</ZLECENIE>"
            + "<KLIENT><NAZWA>Kowalski</NAZWA></KLIENT></DANE_NAGLOWKOWE><KOLUMNY><KOLUMNA1 atr='kod'>KOD</KOLUMNA1><KOLUMNA2 atr='ilosc'>ILOSC</KOLUMNA2>"
            + "</KOLUMNY><IK>2</IK><DANE><WIERSZ><KOLUMNA1>P-600</KOLUMNA1><KOLUMNA2>2</KOLUMNA2></WIERSZ>"
            + "<WIERSZ><KOLUMNA1>U-001</KOLUMNA1><KOLUMNA2>4</KOLUMNA2></WIERSZ></DANE></planit>";

        // LoadModule() probes the DLLs beside the running exe (here the xunit runner), so each plug-in
        // DLL beside the tests goes through ModuleMenager's own LoadModule(file).
        static ModuleMenager Load(params string[] dlls)
        {
            // ProgramSettings and GlobalAccessVeriable are static and shared by every test, so
            // both are reset before the manager is built; each test then starts from a fresh empty
            // data set instead of what an earlier test left.
            ProgramSettings.Data["General"]["MainDatabaseName"] = "KATALOG";
            GlobalAccessVeriable.ProgramDatabase = new DataSet();
            ModuleMenager mm = new ModuleMenager();
            // LoadModule is non-public, so it is reached by reflection; each DLL is passed by its
            // full path in the test output folder.
            MethodInfo load = typeof(ModuleMenager).GetMethod("LoadModule", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string dll in dlls)
                load.Invoke(mm, new object[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll) });
            return mm;
        }

        static string[] Names(ModuleCollection list)
        {
            return list.Cast<SingleModule>().Select(m => m.ModuleName).ToArray();
        }

        static string[][] Rows(DataTable t)
        {
            // Each cell becomes its ToString text, so rows compare as plain string arrays whatever
            // the column types are.
            return t.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v.ToString()).ToArray()).ToArray();
        }

        [Fact]
        public void LoadModuleFilesEachPluginInItsList()
        {
            ModuleMenager mm = Load("libImport.ImportXml.dll", "libExport.ExportXml.dll", "libRaport.dll");
            Assert.Equal(new[] { "ImportDataFromSeltetorToDataSetByXML" }, Names(mm.Importers));
            Assert.Equal(new[] { "ExportDataFromDataSetToXml" }, Names(mm.Exporters));
            // Sorted before comparing, so the check doesn't depend on the order in which the
            // report DLL's plug-ins are found.
            Assert.Equal(new[] { "ChangesCode", "DataOrganization", "EditNewDataRow" }, Names(mm.DatabasePlugins).OrderBy(n => n));
        }

        [Fact]
        public void ImportThenExportGivesBackTheRows()
        {
            ModuleMenager mm = Load("libImport.ImportXml.dll", "libExport.ExportXml.dll");
            string src = Path.GetTempFileName(), dst = Path.GetTempFileName();
            File.WriteAllText(src, Planit);
            IImportPlugin import = (IImportPlugin)mm.Importers[0].Instance;
            import.RunPlugin(mm.ProgramDataSet, src);
            DataTable dane = mm.ProgramDataSet.Tables["planit/DANE"];
            // Each imported row carries a third value, WIERSZ, after the KOD and ILOSC values.
            Assert.Equal(new[] { new[] { "P-600", "2", "WIERSZ" }, new[] { "U-001", "4", "WIERSZ" } }, Rows(dane));

            // dtResult is what ChangeCodes makes from planit/DANE; ExportXML writes it.
            DataTable result = dane.Copy();
            result.TableName = "dtResult";
            // P-600's ILOSC goes from 2 to 3, so the later comparison shows that the export wrote
            // dtResult and not the imported table.
            result.Rows[0]["ILOSC"] = "3";
            mm.ProgramDataSet.Tables.Add(result);
            ((IExportPlugin)mm.Exporters[0].Instance).RunPlugin(mm.ProgramDataSet, dst);
            // An exporter handed its data set directly needs no module manager.
            string dst2 = Path.GetTempFileName();
            new libExport.ExportXml.ExportXML().RunPlugin(mm.ProgramDataSet, dst2);
            // The exporter reached through the manager and a directly built ExportXML must write
            // the same text.
            Assert.Equal(File.ReadAllText(dst), File.ReadAllText(dst2));

            // A new empty DataSet keeps the re-import apart from the tables already in the
            // manager's data set.
            DataSet back = new DataSet();
            import.RunPlugin(back, dst);
            Assert.Equal(Rows(result), Rows(back.Tables["planit/DANE"]));
            Assert.Equal(Rows(mm.ProgramDataSet.Tables["planit/KOLUMNY"]), Rows(back.Tables["planit/KOLUMNY"]));
            Assert.Equal(Rows(mm.ProgramDataSet.Tables["planit/DANE_NAGLOWKOWE"]), Rows(back.Tables["planit/DANE_NAGLOWKOWE"]));
        }

        [Fact]
        public void ExportWithoutResultTableIsRefused()
        {
            ModuleMenager mm = Load("libImport.ImportXml.dll", "libExport.ExportXml.dll");
            // GetRandomFileName only builds a name and creates no file, unlike GetTempFileName, so
            // File.Exists afterwards shows whether the exporter wrote anything.
            string src = Path.GetTempFileName(), dst = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(src, Planit);
            ((IImportPlugin)mm.Importers[0].Instance).RunPlugin(mm.ProgramDataSet, src);

            bool shown = false;
            // Registered before the export runs, so the message box reporting the missing dtResult
            // is seen and closed and the export call can return.
            TestWindows.WhenShown(f => f.GetType().Name.Contains("MessageBox"), box => { shown = true; box.Close(); });
            ((IExportPlugin)mm.Exporters[0].Instance).RunPlugin(mm.ProgramDataSet, dst);
            Assert.True(shown);
            Assert.False(File.Exists(dst));
        }
    }
}
