using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.LocalStorage;

namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// Saves the store once its sources have been quiet for a second after an update, so a burst
    /// of updates is written once.
    /// </summary>
    public class ContinuousPersister : IDisposable
    {
        private static readonly TimeSpan Quiet = TimeSpan.FromSeconds(1);

        private readonly Subject<object> _changes = new Subject<object>();
        private readonly IDisposable _subscription;

        public ContinuousPersister(IDataContext dataContext)
        {
            _subscription = _changes.Throttle(Quiet).Subscribe(_ =>
            {
                try
                {
                    dataContext.SaveAsync().Wait();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            });
        }

        public void AddSource<T>(IObservable<T> source)
        {
            source.Subscribe(entity => _changes.OnNext(entity));
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }
}
