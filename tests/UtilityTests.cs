using System.IO;
using ProgramUtility.ProgramTranslator;
using UtilityCrService.TripleDESNamespace;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ProgramTranslatorGivesTextOfIdAndErrorForMissingOne()
        {
            string file = Path.Combine(Path.GetTempPath(), "lang_" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Language><PL><t id=\"101\">Dalej</t><t id=\"102\">Wstecz</t></PL></Language>");
            try
            {
                ProgramTranslator trans = new ProgramTranslator(file, "PL");
                Assert.Equal("Wstecz", trans[102]);
                Assert.Equal("ERROR", trans[999]);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TripleDESExDecryptTestReversesEncryptTest()
        {
            string key = "123456789012345678901234";
            string cipher = TripleDESEx.encryptTest(key, "abcdefgh", "Szafa 600 mm");
            Assert.NotEqual("Szafa 600 mm", cipher);
            Assert.Equal("Szafa 600 mm", TripleDESEx.decryptTest(key, "abcdefgh", cipher));
            Assert.Throws<System.Exception>(() => TripleDESEx.encryptTest("short", "abcdefgh", "x"));
        }
    }
}
