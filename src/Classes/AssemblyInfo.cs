using System;
using System.Reflection;

namespace ElveBex.Classes
{
    public static class AssemblyInfo
    {
        #region Properties

        public static string Product
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyProductAttribute>(a => { return a.Product; });
            }
        }

        public static string Company
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyCompanyAttribute>(a => { return a.Company; });
            }
        }

        public static string Copyright
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyCopyrightAttribute>(a => { return a.Copyright; });
            }
        }

        public static Version Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        #endregion Properties

        #region Methods

        private static string GetExecutingAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            var attribute = (T) Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof (T));
            return value.Invoke(attribute);
        }

        #endregion Methods
    }
}
