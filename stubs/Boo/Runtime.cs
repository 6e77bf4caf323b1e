// Stand-in for the Boo language runtime (Boo.Lang), which NuGet does not serve: the two helpers that the
// scripts converted from UnityScript call, and the List type that their `using` alias names.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins the text of its two values.</summary>
		public static string op_Addition(object a, object b) { return Text(a) + Text(b); }
		static string Text(object o) { return o is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : o?.ToString(); }

		/// <summary>Object equality; a boxed struct never equals null.</summary>
		public static bool EqualityOperator(object a, object b) { return Equals(a, b); }
	}
}

namespace Boo.Lang
{
	public class List : System.Collections.ArrayList { }
}
