using System;

namespace Galrevio.Wunderlist.Common
{
	/// <summary>
	/// Converts between DateTime and whole seconds since 1970-01-01 UTC.
	/// </summary>
	public static class UnixTime
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static long ToSeconds(DateTime date)
		{
			return (long)(date.ToUniversalTime() - Epoch).TotalSeconds;
		}

		public static DateTime FromSeconds(long seconds)
		{
			return Epoch.AddSeconds(seconds);
		}
	}
}
