/*
 * Publishes the sync in-progress flag and the current sync step through Rx subjects. InProgress
 * publishes only actual changes, while every SyncStep assignment is published, repeats included.
 * Subjects do not replay, so subscribers see only later values.
 */
using System;
using System.Reactive.Subjects;

namespace Galrevio.Wunderlist.Business.Sync
{
	public class SyncProgress
	{
		private readonly Subject<bool> _progress = new Subject<bool>();
		private readonly Subject<SyncStep> _steps = new Subject<SyncStep>();

		public IObservable<bool> Progress { get { return _progress; } }
		public IObservable<SyncStep> SyncSteps { get { return _steps; } }

		private bool _inProgress;
		public bool InProgress
		{
			get 
			{ 
				return _inProgress; 
			}
			set 
			{
				if (_inProgress == value)
				{
					return;
				}

				_inProgress = value;
				_progress.OnNext(_inProgress);
			}
		}

		public SyncStep SyncStep
		{
			set { _steps.OnNext(value); }
		}

		public IDisposable Subscribe(IObserver<bool> observer)
		{
			return _progress.Subscribe(observer);
		}

		public IDisposable Subscribe(IObserver<SyncStep> observer)
		{
			return _steps.Subscribe(observer);
		}
	}
}
