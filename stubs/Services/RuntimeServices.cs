// Stand-in for Boo's runtime helpers (Boo.Lang is not served): the string additions that
// UnityScript-converted code calls.
namespace Boo.Lang.Runtime {

public static class RuntimeServices {
	public static string op_Addition (string lhs, int rhs) => lhs + rhs;
	public static string op_Addition (string lhs, string rhs) => lhs + rhs;
}

}
