/*
 * Static string helpers: word-aware truncation with an ellipsis, and equality checks that tolerate
 * null.
 */
using System;using System.Collections.Generic;

namespace SyvaRex.Server.Data.Core.Utils
{
	public class StringUtils
	{
		/// <summary>
		/// Example: "hello world foo" with limit 8 is cut to "hello wo"; the next input character
		/// is "r", so the cut backs up to the last space and returns "hello...". If the cut text
		/// has no space, the hard cut is kept. A limit of zero or less, or one at or above the
		/// length, returns the input unchanged. Input must not be null. The result can be three
		/// characters longer than the limit.
		/// </summary>
		public static String Truncate(String input, int characterLimit) {
			var truncated = input;
			if (truncated.Length > characterLimit && 0 < characterLimit) {
				truncated = truncated.Substring(0, characterLimit);

				// if the next character is a non-space character, scoot back to last space
				if (input.Substring(truncated.Length, 1) != " ") {
					var lastSpace = truncated.LastIndexOf(" ");
					if (lastSpace != -1) {
						truncated = truncated.Substring(0, lastSpace);
					}
				}
				truncated += "...";
			}
			return truncated;
		}

		public static bool StringsDiffer(String string1, String string2) {
			return !EqualOrBothNull(string1, string2);
		}

		public static bool EqualOrBothNull(String string1, String string2) {
			// Null is treated as the empty string, so null and "" count as equal; the comparison
			// is ordinal and case-sensitive.
			return (string1 ?? "").Equals(string2 ?? "");
		}
	}
}
