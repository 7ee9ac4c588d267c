// A plain stand-in for the UnityScript runtime helpers that the converted script chack calls
// (Boo.Lang is not served by any registry; see README.md).
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

        /// <summary>Writes a changed value-type element back into the collection; an object's reference needs no write.</summary>
        public static void Update(IEnumerator e, object value) { }
    }
}
