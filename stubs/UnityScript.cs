// Stand-in for UnityScript's runtime (Boo.Lang.Runtime and UnityScript.Lang), which scripts that
// were first written in UnityScript still call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
    }
}

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable array.</summary>
    public class Array : System.Collections.ArrayList
    {
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value);
    }
}
