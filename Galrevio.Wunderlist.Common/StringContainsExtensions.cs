/*
 * Adds substring tests with a chosen string comparison: one checks a single value, the other
 * requires every token to be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galrevio.Wunderlist.Common
{
	public static class StringContainsExtensions
	{
		public static bool Contains(this string source, string value, StringComparison comparison)
		{
			if (source == null)
			{
				throw new NullReferenceException("source");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			// An empty value counts as found in any source.
			if (value == string.Empty)
			{
				return true;
			}
			return source.IndexOf(value, comparison) >= 0;
		}

		public static bool ContainsAll(this string source, IEnumerable<string> token, StringComparison comparison)
		{
			// An empty token sequence yields true, and checking stops at the first token not
			// found.
			return token.All((string t) => Contains(source, t, comparison));
		}
	}
}
