/*
 * Calls ISyncService.Synchronize on an Rx timer. The timer's period starts at the environment's
 * polling interval and is stretched to the server's soft rate limit whenever the REST client
 * reports one. The timer sits in a SerialDisposable, so each reschedule disposes the previous
 * timer subscription. Clearing Active skips synchronisation but leaves the timer running, and
 * Dispose ends both the timer and the rate-limit subscription.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
	public sealed class PeriodicalSyncTrigger : IDisposable
	{
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
		private readonly SerialDisposable _timer = new SerialDisposable();
		private readonly ISyncService _syncService;
		private readonly IWunderEnvironment _wunderEnvironment;

		public PeriodicalSyncTrigger(IWunderEnvironment wunderEnvironment, ISyncService service, IRestClientProvider clientProvider)
		{
			_syncService = service;
			_wunderEnvironment = wunderEnvironment;
			IntervalSeconds = _wunderEnvironment.PollingInterval;
			// The first tick comes after one second, and later ticks come every IntervalSeconds.
			AdjustTimer(1.Seconds(), IntervalSeconds.Seconds());

			_subscriptions.Add(clientProvider.WunderClient.RateLimits.Subscribe(AdjustInterval));
			Active = true;
		}

		public bool Active { private get; set; }
		public int IntervalSeconds { get; private set; }

		private void AdjustInterval(RateLimit rateLimit)
		{
			int softLimit = rateLimit.Soft ?? 0;
			int pollingInterval = _wunderEnvironment.PollingInterval;
			// The interval never drops below the polling interval. For example, a soft limit of
			// 120 with polling at 60 gives 120, and a missing soft limit counts as 0, giving 60.
			int newValue = Math.Max(softLimit, pollingInterval);

			if (IntervalSeconds != newValue)
			{
				IntervalSeconds = newValue;
				// Only a changed value restarts the timer, and after a restart the first tick
				// waits a full interval.
				AdjustTimer(IntervalSeconds.Seconds(), IntervalSeconds.Seconds());
			}
		}

		private void AdjustTimer(TimeSpan due, TimeSpan interval)
		{
			_timer.Disposable = Observable.Timer(due, interval)
										  .Subscribe(_ => OnTimerElapsed());
		}

		private void OnTimerElapsed()
		{
			if (!Active)
				return;

			_syncService.Synchronize();
		}

		public void Dispose()
		{
			_timer.Dispose();
			_subscriptions.ForEach(s => s.Dispose());
			_subscriptions.Clear();
		}
	}
}
