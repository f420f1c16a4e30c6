/*
 * Reads ExpressionType.Lambda and discards the result, so construction needs
 * System.Linq.Expressions to load.
 */
using System.Linq.Expressions;

namespace ElveBex.Classes
{
    public class MicrosoftNetFrameworkVersionCheck
    {
        public MicrosoftNetFrameworkVersionCheck()
        {
            var isNet35Installed = ExpressionType.Lambda.GetHashCode();
        }
    }
}
