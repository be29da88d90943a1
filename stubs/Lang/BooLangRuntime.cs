// Stand-in for the Boo language runtime (Boo.Lang, Boo.Lang.Runtime.RuntimeServices): the
// conversion helper that converted UnityScript code calls.
using System;
using System.Globalization;

namespace Boo.Lang
{
    internal static class Namespace
    {
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Converts value to the type, through its conversions where it is not one already.</summary>
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
        }
    }
}
