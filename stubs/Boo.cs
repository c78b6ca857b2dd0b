// Stand-in for Boo's runtime library (Boo.Lang), which UnityScript code converted to C# calls; only
// the member the game's scripts use.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>The string followed by the value's text.</summary>
        public static string op_Addition(string text, object value) { return text + value; }
    }
}
