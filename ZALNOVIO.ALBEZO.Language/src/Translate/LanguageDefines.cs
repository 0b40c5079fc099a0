/*
 * Constants shared across the language code: token and tab separators, default language name, file
 * extension, version text, XML root and node names, and error marker strings. All are compile-time
 * constants, so changing a value requires rebuilding every assembly that references it.
 */
namespace ZALNOVIO.ALBEZO.Language.Translate
{
   public static class LanguageDefines
   {
      public const char constTokenSeparator = '/';
      public const char constCvsSeparator = '\t';
      public const string constDefaultLanguage = "deutsch";
      public const string constExtDefault = ".lan";
      public const string constVersion = "2.0";
      public const string constXmlRoot = "ZALNOVIO.ETT.ETTCore.Language";
      public const string constTxtName = "name";
      public const string constTxtVersion = "version";
      public const string constTxtEnglish = "english";
      public const string constTxtNative = "native";
      public const string constTxtKey = "key";
      public const string constTxtOutput = "output";
      public const string constTxtTextPool = "TextPool";
      /// <summary>
      /// These three error markers and constXXX all share the same form, text wrapped in
      /// exclamation marks.
      /// </summary>
      public const string constErrorNoLanguage = "!NO LANGUAGE!";
      public const string constErrorNoText = "!NO TEXT!";
      public const string constErrorNoAttribut = "!NO ATTRIBUT!";
      public const string constXXX = "!X!";
   }
}
