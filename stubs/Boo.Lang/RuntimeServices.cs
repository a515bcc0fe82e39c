// Stand-in for the Boo.Lang runtime library (not served by the package registry): the one
// operator that stageLast.cs calls to join a string and a value.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
