using System;
using System.Reactive.Subjects;

namespace Galrevio.Wunderlist.Common
{
	/// <summary>
	/// Application-wide event stream: entities publish what happened, services subscribe with Rx.
	/// </summary>
	public class Events : IObservable<object>
	{
		private readonly ISubject<object> _subject = Subject.Synchronize(new Subject<object>());

		public static Events Current { get; } = new Events();

		public void Publish(object e)
		{
			_subject.OnNext(e);
		}

		public IDisposable Subscribe(IObserver<object> observer)
		{
			return _subject.Subscribe(observer);
		}
	}
}
