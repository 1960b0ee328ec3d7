/*
 * Holds the export plugin's menu label and messages as public fields with default values, and sets
 * the XPath pattern that the translator base is given for this program's entries.
 */
using libCore.Translation;

namespace libExport.ExportXml
{
    internal class ExportXMLTranslation: TranslatorBase
    {
        public string CXT_NO_REQUIED_DATA = "**Plugin nie ma wystarczających informacji koniecznych do uruchomienia\n Skontaktuj się za producentem oprogramowania";
        public string CXT_EXPORT_MENU_LABEL = "**Export XML";
        public string CXT_NO_DATA = "**Brak danych";

        public ExportXMLTranslation()
        {
            // {0} takes a text id, picking one text element under the program named ExportXML.
            XPath = "//tlumaczenia/program[@name='ExportXML']/text[@id='{0}']";
        }
    }
}
