/*
 * Check returns true if Test, which touches ExpressionType from System.Linq.Expressions, runs
 * without throwing, and false on any exception.
 */
using System.Linq.Expressions;

namespace ElveBex.Classes
{
    public class MicrosoftNetFrameworkCompatibility
    {
        public static bool Check()
        {
            try
            {
                Test();
            }
            catch
            {
                return false;
            }

            return true;
        }

        private static void Test()
        {
            ExpressionType.Lambda.GetHashCode();
        }
    }
}
