using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;

namespace VelmeFen.DotNetLibrary {
	/// <summary>
	/// Useful string utilities
	/// </summary>
	public static class StringUtils {
		/// <summary>
		/// One ResourceManager per resource base name, shared across threads and calls.
		/// </summary>
		private static ConcurrentDictionary<string, ResourceManager> _resourceManagers = new ConcurrentDictionary<string, ResourceManager>();

		// Case insensitive string comparison
		public static bool EQNoCase(string strA, string strB) {
			return string.Compare(strA, strB, true) == 0;
		}

		// Negative case insensitive string comparison
		public static bool NENoCase(string strA, string strB) {
			return string.Compare(strA, strB, true) != 0;
		}

		/// <summary>
		/// Trim length of string, using three dots if longer than maximum.
		/// </summary>
		public static string TrimLength(string str, int maxLength, string trailer = "...") {
			// The trailer must fit inside maxLength; this check throws even when str is short or
			// null.
			if (maxLength < trailer.Length) throw new ArgumentException("Maximum length must allow at least enough space for trailer " + trailer);
			if (str != null && str.Length > maxLength) {
				// "abcdefgh" with maxLength 5 keeps 5 - 3 = 2 characters and gives "ab...".
				return str.Substring(0, maxLength - trailer.Length) + trailer;
			}
			return str;
		}

		/// <summary>
		/// Removes the first matching string at the start of the argument string
		/// Uses a case sensitive compare
		/// Returns unaltered string argument if none of the remove arguments were at the start of the string.
		/// </summary>
		public static string RemoveFromStart(string str, params string[] remove) {
			// The first match in argument order wins and only that prefix is removed: "abc" with
			// ("a", "ab") gives "bc".
			foreach (var r in remove) {
				if (str.StartsWith(r)) {
					return str.Remove(0, r.Length);
				}
			}
			return str;
		}
		/// <summary>
		/// Removes the first matching string at the start of the argument string
		/// Returns unaltered string argument if none of the remove arguments were at the start of the string.
		/// </summary>
		public static string RemoveFromStart(string str, StringComparison comparisonType, params string[] remove) {
			foreach (var r in remove) {
				if (str.StartsWith(r, comparisonType)) {
					return str.Remove(0, r.Length);
				}
			}
			return str;
		}

		/// <summary>
		/// Removes the first matching string at the end of the argument string
		/// Returns unaltered string argument if none of the remove arguments were at the end of the string.
		/// </summary>
		public static string RemoveFromEnd(string str, params string[] remove) {
			// As in RemoveFromStart, the first matching suffix in argument order is the only one
			// removed.
			foreach (var r in remove) {
				if (str.EndsWith(r)) {
					return str.Substring(0, str.Length - r.Length);
				}
			}
			return str;
		}
		/// <summary>
		/// Removes the first matching string at the end of the argument string
		/// Returns unaltered string argument if none of the remove arguments were at the end of the string.
		/// </summary>
		public static string RemoveFromEnd(string str, StringComparison comparisonType, params string[] remove) {
			foreach (var r in remove) {
				if (str.EndsWith(r, comparisonType)) {
					return str.Substring(0, str.Length - r.Length);
				}
			}
			return str;
		}

		/// <summary>
		/// Remove non printing characters.
		/// </summary>
		public static string RemoveOthers(string str, string replaceWith = "") {
			// \p{C} covers control, format, private-use, surrogate and unassigned characters; each
			// run becomes one replaceWith, so "a\r\nb" with " " gives "a b".
			return Regex.Replace(str, @"[\p{C}]+", replaceWith);
		}

		// Same result as string.GetHashCode() but can handle null string.
		public static int GetHashCode(string str) {
			if (str == null) return 0;
			return str.GetHashCode();
		}

		//--------------------------------------------------------------------------------
		// Look up a localized string similar to the specified resource key.
		// <param name="resId">The name of the resource to retrieve.</param>
		// <param name="def">If not found return this value</param>
		// <param name="assembly"> This optional argument defaults to the calling assembly.</param>
		// <param name="culture">This optional argument defaults to the current locale.</param>
		// <returns>String value of the resource.</returns>
		public static string GetResourceString(string resId, string def, Assembly assembly = null, CultureInfo culture = null) {
			if (string.IsNullOrEmpty(resId)) return def;

			// GetCallingAssembly resolves to this method's direct caller, so calling through a
			// wrapper would pick the wrapper's assembly.
			Assembly resAss = assembly != null ? assembly : Assembly.GetCallingAssembly();
			var resBase = resAss.GetName().Name + ".Properties.Resources";
			ResourceManager man = null;
			// Two threads may both build a manager; TryAdd keeps the first, and the other is used
			// for that call only.
			if (!_resourceManagers.TryGetValue(resBase, out man)) {
				man = new ResourceManager(resBase, resAss);
				_resourceManagers.TryAdd(resBase, man);
			}
			// A missing key gives def; with no culture given, the current thread's culture is
			// used.
			return man.GetString(resId, culture != null ? culture : Thread.CurrentThread.CurrentCulture) ?? def;
		}
	}
}
