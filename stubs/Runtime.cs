// Stand-in for the Boo runtime library that converted scripts import:
// Boo.Lang.Runtime.RuntimeServices (string concatenation).
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
