/*
 * Pairs a key, fixed once built, with text that callers may replace later.
 */
using System;using System.Linq;using System.Text;using System.Threading.Tasks;namespace ZALNOVIO.ALBEZO.Language{public class ETTTranslatedTextItem{public string Key{get;private set;}public string Value{get;set;}
/// <summary>
/// The key-only constructor starts Value as an empty string, not null.
/// </summary>
public ETTTranslatedTextItem(string _Key,string _Value){Key=_Key;Value=_Value;}public ETTTranslatedTextItem(string _Key):this(_Key,string.Empty){}}}
