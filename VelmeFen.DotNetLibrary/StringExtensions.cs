using System;

namespace VelmeFen.DotNetLibrary {
	/// <summary>
	/// Useful string extensions
	/// </summary>
	public static class StringExtensions {

		/// <summary>
		/// Each character of separators is its own separator, not the whole string; empty pieces
		/// are kept, so "a,,b" with "," gives three items.
		/// </summary>
		public static string[] Split(this string str, string separators) {
			return str.Split(separators.ToCharArray());
		}

		/// <summary>
		/// Trims every piece and drops the ones left empty, e.g. " a, ,b" with "," gives ["a","b"];
		/// null or empty input gives an empty array.
		/// </summary>
		public static string[] SplitClean(this string str, string separators) {
			if (string.IsNullOrEmpty(str)) return new string[0];

			var words = str.Split(separators.ToCharArray());
			var l = new System.Collections.Generic.List<string>();
			foreach (var w in words) {
				var ws = w.Trim();
				if (ws.Length > 0) l.Add(ws);
			}
			return (l.Count > 0) ? l.ToArray() : new string[0];
		}

		/// <summary>
		/// Like SplitClean but keeps pieces that trim to empty, so "a, ,b" gives ["a","","b"].
		/// </summary>
		public static string[] SplitTrim(this string str, string separators) {
			if (string.IsNullOrEmpty(str)) return new string[0];

			var words = str.Split(separators.ToCharArray());
			var l = new System.Collections.Generic.List<string>();
			foreach (var w in words) {
				l.Add(w.Trim());
			}
			return (l.Count > 0) ? l.ToArray() : new string[0];
		}

		public static bool IsNullOrEmpty(this string value) {
			return string.IsNullOrEmpty(value);
		}
		public static bool IsEmptyOrWhiteSpace(this string value) {
			return string.IsNullOrWhiteSpace(value);
		}

		/// <summary>
		/// True if str starts with any of the values; an empty values list gives false.
		/// </summary>
		public static bool StartsWith(this string str, params string[] values) {
			foreach (var v in values) {
				if (str.StartsWith(v)) return true;
			}
			return false;
		}

		/// <summary>
		/// Returns string with specified value at start.  If specified value was not at start, it is added to string.
		/// </summary>
		public static string EnsureStartsWith(this string str, string startStr) {
			// A null str is returned as null, without the prefix.
			return (str != null && !str.StartsWith(startStr)) ? (startStr + str) : str;
		}

		/// <summary>
		/// Returns string with specified value at end of string.  If specified value was not at end, it is added to string.
		/// </summary>
		public static string EnsureEndsWith(this string str, string endStr) {
			return (str != null && !str.EndsWith(endStr)) ? (str + endStr) : str;
		}

		/// <summary>
		/// Returns string with first character capitalized.
		/// </summary>
		public static string FirstCharCaps(this string str) {
			if (str == null) {
				return null;
			}
			// Length 0 or 1 goes through ToUpper, because str[0] and Substring(1) would need a
			// second character.
			if (str.Length <= 1) {
				return str.ToUpper();
			}
			return char.ToUpper(str[0]) + str.Substring(1);
		}

		// Case insensitive string comparison
		public static bool EQNoCase(this string str, string strB) {
			return string.Compare(str, strB, true) == 0;
		}

		// Negative case insensitive string comparison
		public static bool NENoCase(this string str, string strB) {
			return string.Compare(str, strB, true) != 0;
		}

		/// <summary>
		/// Counts above the length are clipped to the whole string; a negative count makes
		/// Substring throw.
		/// </summary>
		public static string Left(this string str, int leftChars) {
			int l = Math.Min(str.Length, leftChars);
			return str.Substring(0, l);
		}

		/// <summary>
		/// Same clipping as Left, taken from the end: "abcdef".Right(2) is "ef".
		/// </summary>
		public static string Right(this string str, int rightChars) {
			int l = Math.Min(str.Length, rightChars);
			int p = str.Length - l;
			return str.Substring(p, l);
		}

		/// <summary>
		/// Returns the string trimmed up to the first occurence of the given sub string.
		/// 
		/// ie. "abcdefg".LeftTo("e") = "abcd"
		/// </summary>
		public static string LeftTo(this string str, string subStr) {
			if (null == str) throw new ArgumentNullException("str");
			if (null == subStr) throw new ArgumentNullException("subStr");

			int p = str.IndexOf(subStr);
			return p < 0 ? str : str.Substring(0, p);
		}

		public static string TrimLength(this string str, int maxLength, string trailer = "...") {
			return StringUtils.TrimLength(str, maxLength, trailer);
		}

		public static string RemoveFromStart(this string str, params string[] remove) {
			return StringUtils.RemoveFromStart(str, remove);
		}
		public static string RemoveFromStart(this string str, StringComparison comparisonType, params string[] remove) {
			return StringUtils.RemoveFromStart(str, comparisonType, remove);
		}

		public static string RemoveFromEnd(this string str, params string[] remove) {
			return StringUtils.RemoveFromEnd(str, remove);
		}
		public static string RemoveFromEnd(this string str, StringComparison comparisonType, params string[] remove) {
			return StringUtils.RemoveFromEnd(str, comparisonType, remove);
		}

		public static string RemoveOthers(this string str, string replaceWith = "") {
			return StringUtils.RemoveOthers(str, replaceWith);
		}

		// Filename Extensions

		// Does the filename have a specific extension - with or without the leading dot
		public static bool IsExtension(this string value, string extn) {
			// Case-insensitive, so "txt" and ".TXT" both match "a.txt".
			var e = (extn.StartsWith(".") ? "" : ".") + extn;
			return string.Compare(System.IO.Path.GetExtension(value), e, true) == 0;
		}

		// Does the filename have an Http URI
		public static bool IsHttpUri(this string value) {
			return value.StartsWith("http://", "https://");
		}

		// Append a string to the end of the file name (before dot extension)
		public static string AppendToFilename(this string value, string append) {
			// "dir\a.txt" with "_1" gives "dir\a_1.txt"; a bare file name has an empty directory,
			// so Combine returns just the new name.
			var ext = System.IO.Path.GetExtension(value);
			var dir = System.IO.Path.GetDirectoryName(value);
			var name = System.IO.Path.GetFileNameWithoutExtension(value);
			name = name + append;
			if (!string.IsNullOrEmpty(ext)) {
				name = name + ext;
			}

			return System.IO.Path.Combine(dir, name);
		}

		// From hex to a byte array
		public static byte[] ToByteArrayFromHex(this string hexString) {
			// An odd length gets a leading zero, so "abc" is read as "0abc" and gives {0x0A,
			// 0xBC}; non-hex characters make Convert.ToByte throw.
			string s = ((hexString.Length & 1) == 1 ? "0" : "") + hexString;
			byte[] ba = new byte[s.Length / 2];
			for (int n = 0; n < s.Length; n += 2) {
				var sb = s.Substring(n, 2);
				ba[n / 2] = Convert.ToByte(sb, 16);
			}
			return ba;
		}

		// To a byte array (Ascii-wise)
		public static byte[] ToByteArray(this string asciiString) {
			byte[] ba = new byte[asciiString.Length];
			for (int n = 0; n < asciiString.Length; n++) {
				// Each char keeps only its low byte, so characters above 0xFF lose their high
				// bits.
				ba[n] = (byte)asciiString[n];
			}
			return ba;
		}

		// Like string.Contains but with ignore case option
		public static bool Contains(this System.Collections.Generic.IEnumerable<string> source, string value, bool ignoreCase) {
			foreach (var v in source) {
				// string.Compare treats two nulls as equal, so a null value matches a null entry.
				if (string.Compare(v, value, ignoreCase) == 0) {
					return true;
				}
			}
			return false;
		}
	}
}
