/*
 * Default Polish texts of the data organisation module, each held in a public field, plus the
 * XPath pattern set in the constructor. That pattern points into the DataOrg section of a
 * translation XML, and its {0} slot takes a text id.
 */
using libCore.Translation;

namespace libRaport.DataOrganisation
{
    public class DataOrgTranslation : TranslatorBase
    {
        public string DOT_LABEL = "**Organizacja danych";
        public string DOT_NO_DATA_ACCESS = "**Brak dostępu do danych";
        public string DOT_NO_DATA_IMPORTED = "**Brak zaimportowanych danych";
        public string DOT_CANNOT_READ_TASK_DATA = "**Nie mogę odczytać danych z zadaniem.";
        public string DOT_NO_FILE_DATA = "**Plik nie zawiera danych";
        public string DOT_NO_TYPE = "**Brak typu widoku w pliku";
        public string DOT_NO_DEF = "**Brak definicji grup w pliku";
        public string DOT_DOV_SUMITEM = "**Sumuj";
        public string DOT_DOV_DELETEGROUP = "**Usuń grupę";

        public DataOrgTranslation()
        {
            XPath = @"//tlumaczenia/program[@name='DataOrg']/text[@id='{0}']";
        }
    }
}
