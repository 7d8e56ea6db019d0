using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Publishes the relevant changesets that arrive through realtime, on the scheduler. On every
    /// (re)connect it first catches up with the changesets it missed since the last one seen.
    /// </summary>
    public abstract class RealtimeUpdates : IRealtimeUpdates
    {
        private readonly Subject<Changeset> _changesets = new Subject<Changeset>();
        private readonly IRealtime _realtime;
        private readonly IChangesetCatchUp _catchUp;
        private readonly IScheduler _scheduler;

        protected RealtimeUpdates(IRealtime realtime, IChangesetCatchUp catchUp, IScheduler scheduler)
        {
            _realtime = realtime;
            _catchUp = catchUp;
            _scheduler = scheduler;

            _realtime.Message += (sender, e) => Publish(new Changeset(e.Data));
            _realtime.Connected += (sender, e) => CatchUp().LogErrors();
        }

        protected abstract bool IsRelevantChangeset(Changeset changeset);

        public IDisposable Subscribe(IObserver<Changeset> observer)
        {
            return _changesets.ObserveOn(_scheduler).Subscribe(observer);
        }

        /// <summary>
        /// Reconnects the realtime link unless it is open; the catch-up follows on Connected.
        /// </summary>
        public void CheckConnection()
        {
            _realtime.Reconnect().LogErrors();
        }

        private async System.Threading.Tasks.Task CatchUp()
        {
            // Without a last changeset nothing was seen yet, so there is nothing to catch up on;
            // without observers (the syncs are disposed) nobody would get what it fetched.
            if (string.IsNullOrEmpty(_catchUp.LastChangeset) || !_changesets.HasObservers)
            {
                return;
            }
            foreach (var response in await _catchUp.GetChangesetsAsync(_catchUp.LastChangeset))
            {
                Publish(new Changeset(response));
            }
        }

        private void Publish(Changeset changeset)
        {
            if (!IsRelevantChangeset(changeset))
            {
                return;
            }
            _catchUp.LastChangeset = changeset.Id;
            _changesets.OnNext(changeset);
        }
    }
}
