// Stand-in for UnityScript's runtime library (not Unity's): the array length extension the
// scripts call.
using System;

namespace UnityScript.Lang {
	public static class Extensions {
		public static int get_length (this Array array) { return array.Length; }
	}
}
