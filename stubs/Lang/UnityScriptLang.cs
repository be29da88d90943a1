// Stand-in for the UnityScript language runtime (UnityScript.Lang): the dynamic Array base class
// and the helpers that converted UnityScript code calls.
using System;
using System.Collections;

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable, untyped array.</summary>
    [Serializable]
    public class Array : ArrayList
    {
        public int length { get { return Count; } }
        public void push(object value) { Add(value); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            if (obj is IEnumerable) return ((IEnumerable)obj).GetEnumerator();
            return new object[] { obj }.GetEnumerator();
        }

        /// <summary>Writes a changed loop value back to its collection; the collections enumerated here hold references, so nothing is to be done.</summary>
        public static void Update(IEnumerator e, object newValue)
        {
        }
    }
}
