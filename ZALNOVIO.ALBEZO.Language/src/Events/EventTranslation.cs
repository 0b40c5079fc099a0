/*
 * Event arguments holding a namespace, region and input string, fixed by the constructor and
 * read-only afterwards through private setters.
 */
namespace ZALNOVIO.ALBEZO.Language.Events
{
   public class EventTranslation : System.EventArgs
   {
      public string NameSpace { get; private set; }
      public string Region { get; private set; }
      public string Input { get; private set; }

      public EventTranslation( string _NameSpace, string _Region, string _Input )
      {
         NameSpace = _NameSpace;
         Region = _Region;
         Input = _Input;
      }
   }
}
