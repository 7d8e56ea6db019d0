/*
 * Stands in as an ISyncService that never syncs. Every call completes at once without doing
 * anything. It reports no sync in progress, an empty queue and no availability. Its two
 * observables never emit, so subscribers wait without receiving values until Dispose.
 */
using System;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using System.Reactive.Subjects;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class OfflineSyncService : ISyncService, IDisposable
    {
        Subject<bool> _syncProgress = new Subject<bool>();
        Subject<string> _clientStatus = new Subject<string>();

        public System.IObservable<bool> SyncProgress { get { return _syncProgress; } }
        public System.IObservable<string> ClientStatus { get { return _clientStatus; } }

        public void Synchronize()
        {
            
        }

        public Task PushChanges()
        {
            // Returns a started task, so callers that await it continue right away.
            return Task.Factory.StartNew(() => { });
        }

        public Task Issue(ISyncRequest request)
        {
            return Task.Factory.StartNew(() => { });
        }

        public bool SyncInProgress { get { return false; } }

        public int QueueLength { get { return 0; } }

        public bool IsAvailable { get { return false; } }

        #region IDisposable

        /// <summary>
        /// The subjects are nulled after disposal, so a second call does nothing. After Dispose,
        /// both observable properties return null.
        /// </summary>
        public void Dispose()
        {
            if (_syncProgress != null)
            {
                _syncProgress.Dispose();
            }
            _syncProgress = null;

            if (_clientStatus != null)
            {
                _clientStatus.Dispose();
            }
            _clientStatus = null;
        }

        #endregion
    }
}
