// Stand-in for UnityScript's runtime (UnityScript.Lang), which scripts that were first written in
// UnityScript still call.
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
