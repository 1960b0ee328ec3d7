using System.IO;
using System.Linq;
using System.Windows.Forms;
using UniversalMod;
using Xunit;

namespace Tests
{
    public class UniversalModTests
    {
        /// <summary>
        /// The program reads the config INI named like its exe up to the first dot; here the exe is
        /// the xunit runner (xunit.console.exe), so the sample config is put beside it as xunit.ini.
        /// </summary>
        private static FormaGlowna OpenOnSampleData()
        {
            File.Copy(Path.Combine(Application.StartupPath, "UniversalMod.ini"), Path.Combine(Application.StartupPath, "xunit.ini"), true);
            FormaGlowna form = new FormaGlowna();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void MainFormShowsRootQuestionTypeTilesAndParameters()
        {
            using (FormaGlowna form = OpenOnSampleData())
            {
                Assert.Equal("Wybierz typ szafki", Find(form, "Label_Pytanie").Text);
                Assert.Equal(new[] { "SZAFKA_DOLNA", "SZAFKA_GORNA", "SLUPEK", "AKCESORIA", "AKCESORIA_LISTA" },
                    Find(form, "Flow_typy").Controls.Cast<Control>().Select(c => c.Name));
                Control parameters = Find(form, "Flow_Parametry");
                Assert.Contains(parameters.Controls.Cast<Control>(), c => c.Name == "WYMIARY-Szerokosc" && c is NumericUpDown);
                Assert.Contains(parameters.Controls.Cast<Control>(), c => c.Name == "SZAFKA_DOLNA-Kolor" && c is ComboBox);
                Assert.Equal("Typ", Find(form, "tab1_gbTyp").Text);
            }
        }
    }
}
