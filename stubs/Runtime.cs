// Stand-in for the Boo and UnityScript runtime libraries that converted scripts import:
// Boo.Lang.Runtime.RuntimeServices (string concatenation) and one type in UnityScript.Lang so the
// namespace can be imported.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins { }
}
