// Stand-in for the UnityScript runtime (Boo.Lang and UnityScript.Lang), which scripts converted
// from UnityScript call. No registry serves it.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// UnityScript's "+" where an operand is text: the two joined as text.
		/// </summary>
		public static string op_Addition(object lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		/// <summary>
		/// UnityScript's array.length.
		/// </summary>
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
