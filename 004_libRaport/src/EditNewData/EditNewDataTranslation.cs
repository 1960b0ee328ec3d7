/*
 * Default Polish texts of the new-entries editor, each held in a public field, plus the XPath
 * pattern pointing into the EditNewData section of a translation XML. The pattern's {0} slot takes
 * a text id.
 */
using libCore.Translation;

namespace libRaport.EditNewData
{
    public class EditNewDataTranslation : TranslatorBase
    {
        public string END_LABEL = "**Edytuj dane nowych wpisów";
        public string END_MAIN_DB_IS_NULL = "**Główny kontyner danych jest pusty";
        public string END_NO_NEW_ROW_TABLE = "**Brak tabeli z nowymi wpisami";
        public string END_NO_XML_DATA_TABLE = "**Brak zaimportowanych danych z pliku XML";
        public string END_NO_ACCESS_DATA_TABLE = "**Nie mogę znaleźć głównej tabeli z danymi.";
        public string END_FIND_NEW_DATA = "**Znaleziono nowych wpisów: {0}";

        public EditNewDataTranslation()
        {
            XPath = @"//tlumaczenia/program[@name='EditNewData']/text[@id='{0}']";
        }
    }
}
