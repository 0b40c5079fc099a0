/*
 * Describes one text entry: CreateTextItem puts an element named Input under the Position path and
 * stores Output as its output attribute.
 */
namespace ZALNOVIO.ALBEZO.Language.Translate
{
    public class TranslatorItem
	{
		#region properties

		public string Position
        { 
			get;
			set;
		
		}

		public string Input
        { 
			get;
			set;
		
		}

		public string Output
        { 
			get;
			set;
		
		}

		#endregion


		public override string ToString()
		{
			return $"Position:'{Position}/{Input}'  Output:'{Output}'";
		}


	}
}
