/*
 * Translates one text key per call. Each method builds a new collection holding only that key,
 * lets the shared ETTTranslator instance fill it for a namespace and region, and returns the value
 * stored for the key. The three methods differ only in where namespace and region come from: fixed
 * notification names, caller-supplied names, or fixed printer names.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic
{
    public class NotifyHelper
    {
        public static string Translate(string text)
        {
            ETTTranslatedTextCollection col = new ETTTranslatedTextCollection();
            col.Add(text);
            ETTTranslator.Instance.Translate("NotificationText", "NotificationRegion", col);
            // The key is both the lookup and the result index, so the same string given to Add
            // must be used here.
            return col.Value(text);
        }

        public static string Translate(string fromNamespace, string region, string text)
        {
            ETTTranslatedTextCollection col = new ETTTranslatedTextCollection();
            col.Add(text);
            ETTTranslator.Instance.Translate(fromNamespace, region, col);
            return col.Value(text);
        }

        internal static string TranslatePrintText(string text)
        {
            ETTTranslatedTextCollection col = new ETTTranslatedTextCollection();
            col.Add(text);
            ETTTranslator.Instance.Translate("PrinterText", "PrinterRegion", col);
            return col.Value(text);
        }
    }
}
