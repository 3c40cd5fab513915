// Stand-in for the UnityScript/Boo runtime the decompiled scripts call (UnityScript.Lang.Array, UnityBuiltins,
// Boo.Lang.Runtime.RuntimeServices), with UnityScript's meaning.
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array : List<object>
	{
		public Array() { }
		public Array(params object[] items) : base(items) { }
		public new dynamic this[int index] { get { return base[index]; } set { base[index] = value; } }
		public int length { get { return Count; } }
		public void Push(object o) { Add(o); }
	}

	public static class UnityBuiltins
	{
		// UnityScript's parseInt/parseFloat: the leading number of the string, 0 when there is none.
		public static int parseInt(string s)
		{
			float f = parseFloat(s);
			return (int)f;
		}
		public static int parseInt(int i) { return i; }
		public static int parseInt(float f) { return (int)f; }
		public static float parseFloat(string s)
		{
			if (s == null) return 0;
			s = s.Trim();
			int n = 0;
			while (n < s.Length && (char.IsDigit(s[n]) || (n == 0 && (s[n] == '-' || s[n] == '+')) || s[n] == '.')) n++;
			return float.TryParse(s.Substring(0, n), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
		}
		public static float parseFloat(float f) { return f; }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object o)
		{
			if (o == null) return false;
			if (o is bool b) return b;
			if (o is UnityEngine.Object u) return u;
			if (o is string s) return s.Length > 0;
			if (o is System.IConvertible) return System.Convert.ToDouble(o, CultureInfo.InvariantCulture) != 0;
			return true;
		}
	}
}
