// Stand-in for the Boo language runtime (Boo.Lang, Boo.Lang.Runtime.RuntimeServices): the string
// concatenation, equality and conversion helpers that converted UnityScript code calls.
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
        public static string op_Addition(string a, object b) { return a + ToText(b); }
        public static string op_Addition(string a, string b) { return a + b; }

        static string ToText(object o)
        {
            return o is IFormattable ? ((IFormattable)o).ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(o);
        }

        public static bool EqualityOperator(object a, object b) { return Equals(a, b); }

        /// <summary>Converts value to the type, through its conversions where it is not one already.</summary>
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
        }
    }
}
