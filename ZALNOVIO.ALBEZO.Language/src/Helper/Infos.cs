/*
 * Returns the namespace part of a method's declaring type by cutting its full type name at the
 * last dot.
 */
namespace ZALNOVIO.ALBEZO.Language.Helper
{
    using System.Reflection;

	/// <summary> Static Infos.</summary>
	static class Infos
	{
		internal static string NameSpace(MethodBase _MethodBase)
		{
            string sTemp = _MethodBase.DeclaringType.ToString();
            int iEnd = sTemp.LastIndexOf('.');
            return sTemp.Substring(0, iEnd);
		}

	}
}
