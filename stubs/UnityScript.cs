// Stand-in for UnityScript's runtime (Boo.Lang is not served, UnityScript.Lang is on no registry):
// the members that the compiled UnityScript files call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}

	public static class Extensions
	{
		public static int get_length(Array a) { return a.Length; }
	}
}
