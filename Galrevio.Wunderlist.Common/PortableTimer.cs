/*
 * Runs a callback once after a delay on the default thread pool scheduler; disposing the timer
 * before the delay ends skips the callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Common
{
	public delegate void PortableTimerCallback(object state);

	public sealed class PortableTimer : CancellationTokenSource, IDisposable
	{
		public PortableTimer(PortableTimerCallback callback, object state, int millisecondsDelay, int period)
		{
			// The callback and state travel as one tuple argument, and the continuation runs only
			// when the delay completes without being cancelled.
			Task.Delay(millisecondsDelay, Token)
				.ContinueWith((t, s) =>
				{
					Tuple<PortableTimerCallback, object> tuple = (Tuple<PortableTimerCallback, object>)s;
					tuple.Item1(tuple.Item2);
				}, Tuple.Create<PortableTimerCallback, object>(callback, state),
				CancellationToken.None,
				TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
				TaskScheduler.Default);
		}

		public void Dispose()
		{
			// Cancelling the token ends a pending delay, so a callback that has not run yet is
			// skipped.
			Cancel();
		}
	}
}
