/*
 * Holds the ImportXML plugin's user-facing strings as public fields with default text, and sets
 * the XPath template for finding their translations.
 */
using libCore.Translation;

namespace libImport.ImportXml
{
    public class ImportXMLTranslation : TranslatorBase
    {
        public string IXT_NO_REQUIED_DATA = "**Plugin nie ma wystarczających informacji koniecznych do uruchomienia\n Skontaktuj się za producentem oprogramowania";
        public string IXT_NO_DATA = "**Brak wymaganych danych";
        public string IXT_IMPORT_MENU_LABEL = "**Import XML";

        public ImportXMLTranslation()
        {
            // The {0} placeholder stands for a text element's id attribute value under the program
            // element named ImportXML.
            base.XPath = "//tlumaczenia/program[@name='ImportXML']/text[@id='{0}']";
        }
    }
}
