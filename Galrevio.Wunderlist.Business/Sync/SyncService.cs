/*
 * Sends sync requests for the signed-in user to a sync worker: a full sync bundles pending local
 * changes, a data migration request and a fetch of remote updates into one MultiSyncRequest, while
 * PushChanges sends only local changes. Issue hands each request to the worker and returns a task
 * that the request's Completed event finishes. Each emission of the network availability stream
 * starts a full sync, through a subscription that Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Common.Localization;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class SyncService : IDisposable, ISyncService
    {
        private readonly User _user;
        private readonly INetworkStatus _network;
        private readonly IUnsyncedItemsView _unsyncedItemsView;
        private readonly DataMigration _dataMigration;
        private readonly ISyncWorker _worker;
        
        /// <summary>
        /// Holds the availability subscription made in the constructor; Dispose disposes and clears
        /// it.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SyncService(ISettingsProvider settings, INetworkStatus network, IUnsyncedItemsView unsyncedItemsView, DataMigration dataMigration, ISyncWorker worker)
        {
            _user = settings.User;
            _network = network;
            _unsyncedItemsView = unsyncedItemsView;
            _dataMigration = dataMigration;
            _worker = worker;

            // The emitted value is ignored, because Synchronize checks IsAvailable itself before
            // doing anything.
            _subscriptions.Add(_network.Availability.Subscribe(_ => Synchronize()));
        }

        public IObservable<string> ClientStatus { get { return _worker.ClientStatus; } }

        public void Synchronize()
        {
            if(_network.IsAvailable && _user.AuthToken.IsFilled())
            {
                // The task from Issue is not awaited, so Synchronize returns as soon as the
                // request reaches the worker.
                Issue(new MultiSyncRequest(CreatePushRequests(), _dataMigration.CreateMigrationRequest(), CreateFetchRequest()));
            }
        }

        public async Task PushChanges()
        {
            if(await _network.IsAvailableAsync())
            {
                await Issue(new MultiSyncRequest(CreatePushRequests()));    
            }
        }

        public Task Issue(ISyncRequest request)
        {
            if(request == null)
            {
                throw new ArgumentNullException("request");
            }

            // Unregistered users and users with an empty token get an already completed task, so
            // callers that await it go on without any request being processed.
            if(_user.Unregistered || string.IsNullOrEmpty(_user.AuthToken))
            {
                return TaskEx.FromResult<object>(null);
            }

            var promise = new TaskCompletionSource<bool>();

            // The handler is attached before Process, so a request that finishes during Process
            // still completes the task; TrySetResult ignores repeated Completed events.
            request.Completed += (sender, args) => promise.TrySetResult(true);

            _worker.Process(request);

            return promise.Task;
        }

        internal ISyncRequest CreatePushRequests()
        {
            var unsyncedItems = _unsyncedItemsView.GetUnsyncedItems();

            var entitiesToPush = new List<JournalingObject>();
            entitiesToPush.AddRange(unsyncedItems.Lists);
            entitiesToPush.AddRange(unsyncedItems.Tasks);
            entitiesToPush.AddRange(unsyncedItems.Reminders);
            entitiesToPush.AddRange(unsyncedItems.Notifications);

            // User and UserSettings are pushed only when non-null, while the four collections are
            // added as they are, even when empty.
            if(unsyncedItems.User != null)
            {
                entitiesToPush.Add(unsyncedItems.User);
            }

            if(unsyncedItems.UserSettings != null)
            {
                entitiesToPush.Add(unsyncedItems.UserSettings);
            }

            return new PushChanges(entitiesToPush);
        }

        internal ISyncRequest CreateFetchRequest()
        {
            return new FetchUpdates();
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _subscriptions.Clear();
        }
    }
}
