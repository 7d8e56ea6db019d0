using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Business.Entities;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Drops all synced local entities and sync state so the next sync downloads everything again.
    /// </summary>
    public class ForcedResync
    {
        readonly Workspace _workspace;
        readonly SyncSettings _syncSettings;
        readonly SyncTriggers _syncTriggers;
        readonly NetworkStatus _network;
        readonly SyncProgress _syncProgress;

        public ForcedResync(IDataContext dataContext, SyncTriggers syncTriggers, NetworkStatus network, SyncProgress syncProgress)
        {
            _workspace = dataContext.Store.Workspace;
            _syncSettings = dataContext.Store.SyncSettings;
            _syncTriggers = syncTriggers;
            _network = network;
            _syncProgress = syncProgress;
        }

        public Task RunAsync()
        {
            return Task.Factory.StartNew(Run);
        }

        public void Run()
        {
            // Does nothing while offline or mid-sync, so a running sync never sees its entities
            // removed underneath it.
            if (!_network.IsAvailable || _syncProgress.InProgress) return;

            // Triggers are switched off before removal, so no sync starts during the reset. The
            // network is marked unavailable once the reset is done: that notifies observers and
            // the next read schedules a fresh ping, whose answer starts a sync fetching everything.
            _syncTriggers.Active = false;

            _workspace.RemoveSyncedEntities();
            _syncSettings.Reset();
            _network.IsAvailable = false;
            _syncTriggers.Active = true;
        }
    }
}
