using System;
using System.Reactive.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Pushes local changes once the entities have been quiet for two seconds after a change.
    /// </summary>
    public sealed class UpdateSyncTrigger : IDisposable
    {
        private readonly IDisposable _subscription;

        public UpdateSyncTrigger(ISyncService service)
        {
            _subscription = Events.Current.Throttle(TimeSpan.FromSeconds(2)).Subscribe(_ =>
            {
                if (Active)
                {
                    service.PushChanges().LogBusinessException();
                }
            });
            Active = true;
        }

        public bool Active { private get; set; }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }
}
