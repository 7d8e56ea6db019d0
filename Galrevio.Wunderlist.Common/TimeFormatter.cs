using System;
using System.Globalization;

namespace Galrevio.Wunderlist.Common
{
	/// <summary>
	/// Date captions in the current culture; a missing date gives an empty caption.
	/// </summary>
	public static class TimeFormatter
	{
		public static string ToDayFormat(DateTime? date)
		{
			return date.HasValue ? date.Value.ToString("dddd", CultureInfo.CurrentCulture) : string.Empty;
		}

		public static string ToShortDateString(DateTime? date)
		{
			return date.HasValue ? date.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
		}
	}
}
