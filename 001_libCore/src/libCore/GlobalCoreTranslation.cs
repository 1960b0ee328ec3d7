/*
 * Translator whose XPath picks text elements by id under the GlobalCore program node.
 */
using libCore.Translation;

namespace libCore
{
    public class GlobalCoreTranslation : TranslatorBase
    {
        public GlobalCoreTranslation()
            : base()
        {
            this.XPath = "//tlumaczenia/program[@name='GlobalCore']/text[@id='{0}']";
        }

    }
}
