/*
 * Adds the name of every value of t's enum type to the collection and returns it. t only chooses
 * the type, not which names are added.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic
{
    class TranslationHelper
    {
        public static ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection TranslateEnum(ETTTranslatedTextCollection texte, System.Enum t)
        {
            foreach (object _value in System.Enum.GetValues(t.GetType()))
            {
                texte.Add(_value.ToString());
            }
            return texte;
        }
    }
}
