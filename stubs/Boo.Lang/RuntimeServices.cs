// Stand-in for the Boo runtime (Boo.Lang.dll): only the dynamic addition that the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boo's object + string: the two joined as text.</summary>
        public static string op_Addition(object lhs, string rhs) => (lhs?.ToString() ?? "") + rhs;
    }
}
