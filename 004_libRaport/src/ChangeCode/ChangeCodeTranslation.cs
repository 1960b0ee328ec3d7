/*
 * Default Polish texts for the code-synchronization screen, one public field per message key, kept
 * in fields so the TranslatorBase base class can work with them. The constructor sets an XPath
 * template that picks a text element by id under the program named ChangeCode, with {0} as the id
 * slot.
 */
using libCore.Translation;

namespace libRaport.ChangeCode
{
    public class ChangeCodeTranslation : TranslatorBase
    {
        public string CC_LABEL = "**Synchronizacja kodów";
        public string CC_DATA = "**Dane";
        public string CC_DATA_FROM_XML = "**Dane z pliku xml";
        public string CC_DATA_FROM_ACCESS = "**Dane z aktualnej bazy danych";
        public string CC_DATA_RESULT = "**Dane wynikowe";
        public string CC_MAIN_MENAGER_NULL = "**Główny kontyner danych jest pusty";
        public string CC_NO_DATA_IMPORTED = "**Brak zaimportowanych danych. Czy chcesz je wczytać teraz?";
        public string CC_QUESTION = "**Pytanie...";
        public string CC_NO_SOURCE_TABLE = "**Nie mogę znaleźć wymaganych tabel. Czy nie zapomniałeś zaimportować danych?";
        public string CC_NO_MAIN_TABLE = "**Nie mogę znaleźć głównej tabeli z danymi.";
        public string CC_ERROR_TASK_READING = "**Nie mogę odczytać danych z zadaniem.";
        /// <summary>
        /// The {0} slot after the line break receives the error details when the text is formatted.
        /// </summary>
        public string CC_ERROR_OCCURE = "**Wystąpił błąd \n{0}";

        public ChangeCodeTranslation()
        {
            base.XPath = @"//tlumaczenia/program[@name='ChangeCode']/text[@id='{0}']";
        }
    }
}
