/*
 * Lets an int read as a duration, as in 2.Seconds().
 */
using System;

namespace Galrevio.Wunderlist.Common
{
	public static class TimeSpanExtensions
	{
		public static TimeSpan Seconds(this int seconds)
		{
			return TimeSpan.FromSeconds(seconds);
		}
	}
}
