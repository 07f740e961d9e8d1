/*
 * Scores how alike two strings are as a percentage of the longer one's length, optionally treating
 * some letters as equivalent. StrSimilar walks both strings with a bit set that marks which
 * characters of the longer string are already paired, and asks PhoneticCharsMatch about each
 * candidate pair; the tolerant flag reaches it through a VisibleState value.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Math;
using Borland.Vcl.Classes;

namespace StringCompare
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			StringCompare();
		}
		/// <summary>
		/// With state.Visible false, the characters are compared exactly, case included. Otherwise
		/// both are upper-cased and B/P, C/Z, D/T, F/V and G/K count as equal, E matches Ä and ä,
		/// and I, J and Y match Ü and ü. Letters outside these groups and outside the S and ß cases
		/// fall through to an exact comparison.
		/// </summary>
		internal static bool PhoneticCharsMatch([System.Runtime.InteropServices.In] ref VisibleState state, char c1, char c2)
		{
			if (state.Visible) {
				c1 = Borland.Delphi.System.Unit.UpCase(c1);
				c2 = Borland.Delphi.System.Unit.UpCase(c2);
				// Codes below 220 go to the first switch, which also holds Ä (196); Ü, ü, ß and ä
				// are in the second.
				if (c1 < 220) switch (c1) {
					case (char)66:
					case (char)80:
						switch (c2) {
							case (char)66:
							case (char)80:
								return true;
						}
						return false;
					case (char)67:
					case (char)90:
						switch (c2) {
							case (char)67:
							case (char)90:
								return true;
						}
						return false;
					case (char)68:
					case (char)84:
						switch (c2) {
							case (char)68:
							case (char)84:
								return true;
						}
						return false;
					case (char)70:
					case (char)86:
						switch (c2) {
							case (char)70:
							case (char)86:
								return true;
						}
						return false;
					case (char)71:
					case (char)75:
						switch (c2) {
							case (char)71:
							case (char)75:
								return true;
						}
						return false;
					case (char)83:
						switch (c2) {
							case (char)63:
							case (char)83:
								return true;
						}
						return false;
					case (char)69:
					case (char)196:
						switch (c2) {
							case (char)69:
							case (char)196:
							case (char)228:
								return true;
						}
						return false;
					case (char)73:
					case (char)74:
					case (char)89:
						return (c2 >= 73 && c2 < 75 || c2 == 220 || c2 == 89 || c2 == 252) ? true : false;
				}
				else switch (c1) {
						case (char)220:
						case (char)252:
							return (c2 >= 73 && c2 < 75 || c2 == 220 || c2 == 89 || c2 == 252) ? true : false;
						case (char)223:
							switch (c2) {
								case (char)63:
								case (char)83:
									return true;
							}
							return false;
						case (char)228:
							switch (c2) {
								case (char)69:
								case (char)196:
								case (char)228:
									return true;
							}
							return false;
					}
				return (c1 == c2) ? true : false;
			}
			else return (c1 == c2) ? true : false;
		}
		/// <summary>
		/// Returns 0 when either string is null or empty. Otherwise it returns 100 times the number
		/// of paired characters divided by the longer length. With tolerant true, "BAD" against
		/// "PAT" pairs all three letters and scores 100; with it false, only A pairs and the score
		/// is 33.
		/// </summary>
		public static int StrSimilar(String s1, String s2, bool tolerant)
		{
			VisibleState state;
			state.Visible = tolerant;
			int i;
			Borland.Vcl.Classes.TBits matched;
			int len1 = (s1 != null) ? ((int)s1.Length) : 0;
			int matches, j;
			int len2 = (s2 != null) ? ((int)s2.Length) : 0;
			if (len1 <= 0 || len2 <= 0) return 0;
			else {
				int tmpLen, maxOffset;
				// Makes s1 the longer string; equal lengths keep the given order.
				if (len1 < len2) {
					String tmp = s2;
					s2 = s1;
					s1 = tmp;
					tmpLen = len2;
					len2 = len1;
					len1 = tmpLen;
				}
				i = 1;
				j = 1;
				matches = 0;
				// Pairs may sit at most this far apart: a third of the longer length plus the
				// length difference, for example 3 / 3 + 1 = 2 for lengths 3 and 2.
				maxOffset = Borland.Vcl.Math.Unit.Max(len1, len2) / 3 + Math.Abs(len1 - len2);
				matched = new TBits();
				// Positions are 1-based, so bit i stands for s1[i - 1]; the extra slot at len1 + 1
				// lets the backward walk read one position past the end.
				matched.Size = len1 + 2;
				do {
					// A free position pairs only if the characters match and lie within maxOffset;
					// a pair advances both strings, and i wraps to 1 once it passes the end.
					if (!matched[i]) if (PhoneticCharsMatch(ref state, s1[i - 1], s2[j - 1]) && Math.Abs(i - j) <= maxOffset) {
							matched[i] = true;
							matches++;
							i++;
							j++;
							if (i > len1) i = 1;
						}
						else {
							matched[i] = false;
							i++;
							// Having failed through to the end of s1, i steps back to the last
							// paired position, or to 1, and the next character of s2 is tried from
							// there.
							if (i > len1) {
								while (i > 1 && !matched[i]) i--;
								j++;
							}
						}
					else {
						i++;
						if (i > len1) {
							do {
								i--;
							} while (i != 1 && !matched[i]);
							j++;
						}
					}
				} while (j <= len2);
				matched.Free();
				// Integer division truncates: "abc" against "ab" pairs two of three characters and
				// returns 66.
				return 100 * matches / len1;
			}
		}
		public static void StringCompare()
		{
		}
	}
}
