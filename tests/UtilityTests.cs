/*
 * Checks that ProgramTranslator looks up a text by id in a language XML file. Also checks that
 * TripleDESEx decryption reverses encryption for both its test methods and its string methods, and
 * that a short key is rejected.
 */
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
                // The PL section is read; an id absent from the file yields the text ERROR rather
                // than an exception.
                Assert.Equal("Wstecz", trans[102]);
                Assert.Equal("ERROR", trans[999]);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TripleDESExDecryptTestReversesEncryptTest()
        {
            // 24 characters match the Triple DES key size of 24 bytes, and the 8-character second
            // argument matches its 8-byte block.
            string key = "123456789012345678901234";
            string cipher = TripleDESEx.encryptTest(key, "abcdefgh", "Szafa 600 mm");
            Assert.NotEqual("Szafa 600 mm", cipher);
            Assert.Equal("Szafa 600 mm", TripleDESEx.decryptTest(key, "abcdefgh", cipher));
            // Assert.Throws demands exactly System.Exception, not a subclass of it.
            Assert.Throws<System.Exception>(() => TripleDESEx.encryptTest("short", "abcdefgh", "x"));
        }

        [Fact]
        public void TripleDESExStringDecryptReversesStringEncryptAndAWrongKeyThrows()
        {
            string key = "123456789012345678901234";
            string cipher = TripleDESEx.Encrypt("Szafa ąę 600 mm", key, "abcdefgh", "");
            Assert.Equal("Szafa ąę 600 mm", TripleDESEx.Decrypt(cipher, key, "abcdefgh", ""));
            // The three-argument overloads work through bytes, so Decrypt's result is turned back
            // into text with UTF-8.
            Assert.Equal("Szafa", System.Text.Encoding.UTF8.GetString(TripleDESEx.Decrypt(TripleDESEx.Encrypt("Szafa", key, "abcdefgh"), key, "abcdefgh")));

            // The short key shows a message box; it is closed as soon as it shows, so the call can
            // go on to throw.
            TestWindows.WhenShown(f => f.GetType().Name.Contains("MessageBox"), box => box.Close());
            Assert.ThrowsAny<System.Exception>(() => TripleDESEx.Encrypt("Szafa", "short", "abcdefgh", ""));
        }
    }
}
