using System;
using System.Reflection;

namespace ZALNOVIO.ALBEZO.Core.Helper
{
    public static class AssemblyInfo
    {
        public const string DEFAULT_ASSEMBLY_PATH = "";
        public const string DEFAULT_VERSION = "0.0";
        public const string DEFAULT_REVISION = "0";
        public const string DEFAULT_BUILD = "0";
        public const string DEFAULT_TITLE = "NoTitle";
        public const string DEFAULT_COMPANY = "NoCompany";
        public const string DEFAULT_PRODUCT = "NoProduct";
        public const string DEFAULT_COPYRIGHT = "NoCopyright";


        public static string AssemblyPath()
        {
            String strReturn = DEFAULT_ASSEMBLY_PATH;

            try
            {
                strReturn = AssemblyInfo.AssemblyPath(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_ASSEMBLY_PATH;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_ASSEMBLY_PATH;
            }

            return strReturn;
        }

        public static string AssemblyPath(Assembly _Assembly)
        {
            String strReturn = DEFAULT_ASSEMBLY_PATH;
            try
            {
                strReturn = _Assembly.Location;
            }
            catch
            {
                strReturn = DEFAULT_ASSEMBLY_PATH;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_ASSEMBLY_PATH;
            }

            return strReturn;
        }


        public static string Version()
        {
          String strReturn = DEFAULT_VERSION;
          
          try
          {
              strReturn = AssemblyInfo.Version(System.Reflection.Assembly.GetExecutingAssembly());
          }
          catch
          {
              strReturn = DEFAULT_VERSION;
          }
         
          if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_VERSION;
            }

            return strReturn;
        }

        public static string Version(Assembly _Assembly)
        {
            String strReturn = DEFAULT_VERSION;
            try
            {
                String[] strParts = _Assembly.GetName().Version.ToString().Split('.');
                if (strParts.Length != 4)
                    return _Assembly.GetName().Version.ToString();

                strReturn = strParts[0] + "." + strParts[1];
            }
            catch
            {
                strReturn = DEFAULT_VERSION;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_VERSION;
            }

            return strReturn;
        }

        
        public static string Revision()
        {
            String strReturn = DEFAULT_REVISION;
            try
            {
                strReturn = AssemblyInfo.Revision(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_REVISION;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_REVISION;
            }

            return strReturn;
        }

        public static string Revision(Assembly _Assembly)
        {
            String strReturn = DEFAULT_REVISION;
            try
            {
                String[] strParts = _Assembly.GetName().Version.ToString().Split('.');
                if (strParts.Length != 4)
                    return _Assembly.GetName().Version.ToString();

                strReturn = strParts[2];
            }
            catch 
            {
                strReturn = DEFAULT_REVISION;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_REVISION;
            }

            return strReturn;
        }


        public static string Build()
        {
            String strReturn = DEFAULT_BUILD;

            try
            {
                strReturn = AssemblyInfo.Build(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_BUILD;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_BUILD;
            }

            return strReturn;
        }

        public static string Build(Assembly _Assembly)
        {
            String strReturn = DEFAULT_BUILD;

            try
            {
                String[] strParts = _Assembly.GetName().Version.ToString().Split('.');
                if (strParts.Length != 4)
                    return _Assembly.GetName().Version.ToString();

                strReturn = strParts[3];
            }
            catch
            {
                strReturn = DEFAULT_BUILD;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_BUILD;
            }

            return strReturn;
        }


        public static String Title()
        {
            String strReturn = DEFAULT_TITLE;

            try
            {
                strReturn = AssemblyInfo.Title(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_TITLE;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_TITLE;
            }

            return strReturn;

        }

        public static String Title(Assembly _Assembly)
        {
            String strReturn = DEFAULT_TITLE;

            try
            {
                AssemblyTitleAttribute asmTitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(_Assembly, typeof(AssemblyTitleAttribute), false);
                strReturn = asmTitle.Title;
            }
            catch
            {
                strReturn = DEFAULT_TITLE;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_TITLE;
            }

            return strReturn;
        }
     

        public static String Company()
        {
            String strReturn = DEFAULT_COMPANY;

            try
            {
                strReturn = AssemblyInfo.Company(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_COMPANY;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_COMPANY;
            }

            return strReturn;
        }

        public static String Company(Assembly _Assembly)
        {
            String strReturn = DEFAULT_COMPANY;

            try
            {
                AssemblyCompanyAttribute asmCompany = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(_Assembly, typeof(AssemblyCompanyAttribute), false);
                strReturn = asmCompany.Company;
            }
            catch
            {
                strReturn = DEFAULT_COMPANY;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_COMPANY;
            }

            return strReturn;
        }


        public static String Product()
        {
            String strReturn = DEFAULT_PRODUCT;

            try
            {
                strReturn = AssemblyInfo.Product(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_PRODUCT;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_PRODUCT;
            }
            return strReturn;
        }

        public static String Product(Assembly _Assembly)
        {
            String strReturn = DEFAULT_PRODUCT;

            try
            {
                AssemblyProductAttribute asmProduct = (AssemblyProductAttribute)Attribute.GetCustomAttribute(_Assembly, typeof(AssemblyProductAttribute), false);
                strReturn = asmProduct.Product;
            }
            catch
            {
                strReturn = DEFAULT_PRODUCT;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_PRODUCT;
            }

            return strReturn;
        }


        public static String Copyright()
        {
            String strReturn = DEFAULT_COPYRIGHT;
            try
            {
                strReturn = AssemblyInfo.Copyright(System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch
            {
                strReturn = DEFAULT_COPYRIGHT;
            }

            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = DEFAULT_COPYRIGHT;
            }

            return strReturn;
        }

        public static String Copyright(Assembly _Assembly)
        {
            String strReturn = DEFAULT_COPYRIGHT;
            
            try
            {
                AssemblyCopyrightAttribute asmCopyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(_Assembly, typeof(AssemblyCopyrightAttribute), false);
                strReturn = asmCopyright.Copyright;
            }
            catch
            {
                strReturn = DEFAULT_COPYRIGHT;
            }

            if (string.IsNullOrEmpty(strReturn))
            {   
                strReturn = DEFAULT_COPYRIGHT;
            }

            return strReturn;
        }

    }
}
