/*
 * Static helpers that send errors, warnings and information to the System.Diagnostics trace
 * listeners; an exception is written through ToString, which includes its stack trace.
 */
using System;
using System.Diagnostics;

namespace Galrevio.Wunderlist.Common
{
	/// <summary>
	/// Writes to the trace listeners.
	/// </summary>
	public static class Log
	{
		public static void Error(Exception exception)
		{
			Trace.TraceError(exception.ToString());
		}

		public static void Error(string message)
		{
			Trace.TraceError(message);
		}

		public static void Warning(string message)
		{
			Trace.TraceWarning(message);
		}

		public static void Info(string message)
		{
			Trace.TraceInformation(message);
		}
	}
}
