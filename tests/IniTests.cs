/*
 * Exercises CIni and CIniExtends against one temporary INI file per test. Each test either writes
 * the file text directly or builds it through the class, then checks reads, positional values,
 * removals and sometimes the exact bytes on disk. xUnit creates a new instance for every test, so
 * each test gets its own GUID-named file, and Dispose deletes it afterwards.
 */
using System;
using System.IO;
using Dalmerio;
using UniversalMod;
using Xunit;

namespace Tests
{
    /// <summary>
    /// CIni and CIniExtends on INI files under mono, through the kernel32 private-profile API
    /// (the native stand-in from stubs/native, mapped by UniversalMod.exe.config).
    /// </summary>
    public class IniTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so concurrent or repeated runs do not
        /// share a file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "IniTests-" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, so cleanup also succeeds after a
            // failure that happened before anything was written.
            File.Delete(file);
        }

        [Fact]
        public void CIniReadsValuesPositionsKeysAndSections()
        {
            // One file covers a comment line, spaces around the equals sign, a quoted comma list,
            // a blank line and non-ASCII letters, so a single read exercises all of these parsing
            // cases.
            File.WriteAllText(file, "; komentarz\n[General]\nLang = pl\nWymiary=\"600\", \"720\", \"560\"\n\n[Opcje]\nSchemat=Szafa ąę\n");
            CIni ini = new CIni(file);

            // Section and key names are matched without regard to case: "general" and "LANG" find
            // Lang under [General].
            Assert.Equal("pl", ini.ReadValue("general", "LANG"));
            Assert.Equal("Szafa ąę", ini.ReadValue("Opcje", "Schemat"));
            // A missing key returns the given default, while a missing section with no default
            // returns an empty string.
            Assert.Equal("brak", ini.ReadValue("General", "Logo", "brak"));
            Assert.Equal("", ini.ReadValue("Brak", "Lang"));
            // Positions count from 1, so "600", "720", "560" yields 720 at position 2, and
            // position 4 lies past the end and yields an empty string.
            Assert.Equal("720", ini.ReadValue("General", "Wymiary", 2));
            Assert.Equal("", ini.ReadValue("General", "Wymiary", 4));
            // Both lists come back in file order, and the comment line contributes nothing.
            Assert.Equal(new[] { "Lang", "Wymiary" }, ini.ReadKeys("General"));
            Assert.Equal(new[] { "General", "Opcje" }, ini.ReadSections());
        }

        [Fact]
        public void CIniWritesReplacesAndRemoves()
        {
            CIni ini = new CIni(file);
            ini.WriteValue("Parametry", "Kolor", "Dąb", true);
            ini.WriteValue("Parametry", "Wymiary", "600,720", false);
            ini.WriteValue("Opcje", "Schemat", "A", false);
            // The integer overload replaces a single position: "800" overwrites the 600 of 600,720
            // and leaves 720 at position 2.
            ini.WriteValue("Parametry", "Wymiary", "800", 1);
            Assert.Equal("Dąb", ini.ReadValue("Parametry", "Kolor"));
            Assert.Equal("800", ini.ReadValue("Parametry", "Wymiary", 1));
            Assert.Equal("720", ini.ReadValue("Parametry", "Wymiary", 2));

            ini.RemoveValue("Parametry", "Kolor");
            ini.RemoveSection("Opcje");
            Assert.Equal(new[] { "Parametry" }, ini.ReadSections());
            Assert.Equal(new[] { "Wymiary" }, ini.ReadKeys("Parametry"));
            // The file text shows what remains after both removals, with each value rewritten
            // quoted, comma-joined without spaces, and ended by LF.
            Assert.Equal("[Parametry]\nWymiary=\"800\",\"720\"\n", File.ReadAllText(file));

            // A value longer than 300 characters with a non-ASCII letter must survive a rewrite of
            // position 2 unchanged at position 1.
            string opis = "Dąb " + new string('x', 300);
            ini.WriteValue("Parametry", "Opis", opis + ",1", false);
            ini.WriteValue("Parametry", "Opis", "2", 2);
            Assert.Equal(opis, ini.ReadValue("Parametry", "Opis", 1));
        }

        [Fact]
        public void CIniExtendsKeepsItsCopyAndTheFileInStep()
        {
            // The empty middle entry still counts as a position, so "Typ", "", "CLOSE" puts CLOSE
            // at position 3.
            File.WriteAllText(file, "[Wizards]\nRoot=\"Typ\", \"\", \"CLOSE\"\n[Stary]\nx=1\n");
            CIniExtends ini = new CIniExtends(file);
            Assert.Equal("CLOSE", ini.ReadValue("Wizards", "Root", 3));

            ini.WriteValue("Wizards", "Krok2", "Szafa", true);
            ini.RemoveSection("Stary");
            Assert.Equal("Szafa", ini.ReadValue("Wizards", "Krok2", 1));
            // A second instance reads the path again, which shows the write reached the file and
            // not only the first object's copy.
            Assert.Equal("Szafa", new CIniExtends(file).ReadValue("Wizards", "Krok2", 1));
            Assert.Equal(new[] { "Wizards" }, ini.ReadSections());

            foreach (string krok in new[] { "Sz1", "Sz2", "Sz3" })
            {
                // Each replacement must be visible at once, so the in-memory copy changes on every
                // write.
                ini.WriteValue("Wizards", "Krok2", krok, 1);
                Assert.Equal(krok, ini.ReadValue("Wizards", "Krok2", 1));
            }
            ini.RemoveValue("Wizards", "Krok2");
            Assert.Equal("", ini.ReadValue("Wizards", "Krok2", 1));
        }

        [Fact]
        public void CIniExtendsTakesHeadersAsTheApiDoes()
        {
            // Text in brackets inside a quoted value must not open a section, while names
            // containing a space or a dot are valid headers.
            File.WriteAllText(file, "[Typy]\nOpis=\"Szafka [Dolna]\"\nKolor=\"Biały\"\n[Dolna]\nNazwa=\"D\"\n[Moja sekcja]\nNozki=\"4\"\n[A.B]\nCokol=\"10\"\n");
            CIniExtends ini = new CIniExtends(file);
            // [Dolna] holds only Nazwa: Kolor stays in [Typy] because the bracketed value opens
            // nothing, and Nozki and Cokol belong to the headers that follow.
            Assert.Equal("", ini.ReadValue("Dolna", "Kolor", 1));
            Assert.Equal("Biały", ini.ReadValue("Typy", "Kolor", 1));
            Assert.Equal("", ini.ReadValue("Dolna", "Nozki", 1));
            Assert.Equal("", ini.ReadValue("Dolna", "Cokol", 1));
            Assert.Equal("4", ini.ReadValue("Moja sekcja", "Nozki", 1));
            Assert.Equal("10", ini.ReadValue("A.B", "Cokol", 1));
        }
    }
}
