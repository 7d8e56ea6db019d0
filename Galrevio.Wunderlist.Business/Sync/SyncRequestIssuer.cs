/*
 * Carries out sync requests against the remote API by double dispatch: Issue hands itself to the
 * request's Accept, which calls back the matching Visit overload. A push turns each entity's
 * unsynced journal changes into batch operations and sends them in parts. For each result it
 * either commits or cancels exactly those changes, and it passes a successful reply to the first
 * response handler that accepts the entity. A fetch stores every section of an update through the
 * type-specific handlers and then replaces the saved fingerprints. Each network step sets the
 * shared InProgress flag and clears it in finally, and a WunderApiException is reported, may log
 * the user out, and is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;
using Batch = Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch.Batch;
using BatchOperation = Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch.BatchOperation;
using DtoResponse = Galrevio.Wunderlist.Data.WunderAPI.Dto.DtoResponse;
using Update = Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch.Update;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class SyncRequestIssuer : ISyncRequestVisitor
    {
        /// <summary>
        /// Ties an entity to the change list and operation built from it, so the batch result for
        /// that operation commits or cancels that same list and not whatever the journal holds
        /// later.
        /// </summary>
        private struct PushOperation
        {
            public JournalingObject Entity;

            public List<Change> Changes;

            public BatchOperation BatchOperation;
        }

        private readonly IClient _client;

        private readonly SyncSettings _syncSettings;

        private readonly ListResponseHandler _listHandler;

        private readonly TaskResponseHandler _taskHandler;

        private readonly ShareResponseHandler _shareHandler;

        private readonly ReminderResponseHandler _reminderHandler;

        private readonly FriendsResponseHandler _friendsHandler;

        private readonly EventResponseHandler _eventsHandler;

        private readonly UserResponseHandler _userHandler;

        private readonly ServiceResponseHandler _serviceHandler;

        private readonly ISettingsResponseHandler _settingsHandler;

        private readonly IDependencyLoader _dependencyLoader;

        private readonly IExceptionHandler _exceptionHandler;

        /// <summary>
        /// Shared with other code: InProgress is true only while a Visit or batch push runs, and
        /// SyncStep records the last stage that finished.
        /// </summary>
        private readonly SyncProgress _syncProgress;

        /// <summary>
        /// Limit is refreshed only after a successful FetchUpdates, once its update has been
        /// stored.
        /// </summary>
        private readonly Quota _quota;

        public IObservable<string> ClientStatus
        {
            get
            {
                return this._client.ClientStatus;
            }
        }

        /// <summary>
        /// The client and the settings object are read from their providers once, here;
        /// fingerprints are later written back into this same settings object.
        /// </summary>
        public SyncRequestIssuer(IRestClientProvider provider, ISettingsProvider settings, ListResponseHandler listHandler, TaskResponseHandler taskHandler, ShareResponseHandler shareHandler, ReminderResponseHandler reminderHandler, FriendsResponseHandler friendsHandler, EventResponseHandler eventsHandler, UserResponseHandler userHandler, ServiceResponseHandler serviceHandler, ISettingsResponseHandler settingsHandler, IDependencyLoader dependencyLoader, IExceptionHandler exceptionHandler, SyncProgress syncProgress, Quota quota)
        {
            this._client = provider.WunderClient;
            this._syncSettings = settings.SyncSettings;
            this._listHandler = listHandler;
            this._taskHandler = taskHandler;
            this._shareHandler = shareHandler;
            this._reminderHandler = reminderHandler;
            this._friendsHandler = friendsHandler;
            this._eventsHandler = eventsHandler;
            this._userHandler = userHandler;
            this._serviceHandler = serviceHandler;
            this._settingsHandler = settingsHandler;
            this._dependencyLoader = dependencyLoader;
            this._exceptionHandler = exceptionHandler;
            this._syncProgress = syncProgress;
            this._quota = quota;
        }

        /// <summary>
        /// Accept picks the Visit overload for the request's concrete type, so each request type
        /// reaches its own handler below.
        /// </summary>
        public void Issue(ISyncRequest request)
        {
            request.Accept(this);
        }

        public void Visit(PushChanges changes)
        {
            this.Push(changes.Items);
        }

        private void Push(IEnumerable<JournalingObject> entities)
        {
            // Entities that do not need sync, or whose changes produce no operation, add nothing;
            // an empty list returns before any batch call is made.
            List<SyncRequestIssuer.PushOperation> operations = SyncRequestIssuer.DetermineOperations(entities);
            if (operations.Count == 0)
            {
                return;
            }
            // Each part yielded by Split is sent as its own batch with its own try, so a
            // WunderApiException in one part is logged and the remaining parts are still sent.
            foreach (IEnumerable<SyncRequestIssuer.PushOperation> part in operations.Split(Batch.MaximumAllowedOperations))
            {
                this.Push(part.ToList<SyncRequestIssuer.PushOperation>());
            }
        }

        private void Push(IList<SyncRequestIssuer.PushOperation> operations)
        {
            try
            {
                this._syncProgress.InProgress = true;
                Data.WunderAPI.Dto.Batch.BatchResponse batchResponse = this._client.Batch(new Data.WunderAPI.Dto.Batch.Batch(from o in operations
                select o.BatchOperation));
                // Results are matched to operations by position, so item i of the response must
                // belong to operations[i]; the order of the list sent above is what pairs them.
                for (int i = 0; i < operations.Count; i++)
                {
                    SyncRequestIssuer.PushOperation pushOperation = operations[i];
                    Data.WunderAPI.Dto.Batch.BatchResponseItem batchResponseItem = batchResponse.Results[i];
                    // On success the changes are marked synced first, and then the returned body
                    // is applied to the local entity.
                    if (batchResponseItem.Succeeded())
                    {
                        pushOperation.Entity.CommitChanges(pushOperation.Changes);
                        this.StoreResponse(pushOperation.Entity, batchResponseItem);
                    }
                    else
                    {
                        // A failed item cancels only its own changes, and other items in the same
                        // batch are still committed.
                        pushOperation.Entity.CancelChanges(pushOperation.Changes);
                    }
                }
            }
            catch (WunderApiException ex)
            {
                this._exceptionHandler.UpdateNetworkStatus(ex);
                this._exceptionHandler.LogOutIfUnauthorized(ex);
                Log.Error(ex);
            }
            finally
            {
                // Cleared in finally so the flag drops even when an exception other than
                // WunderApiException escapes.
                this._syncProgress.InProgress = false;
            }
        }

        /// <summary>
        /// This step already writes to journals, because DetermineOperation commits an entity's
        /// changes when they yield no parameters, before anything is sent.
        /// </summary>
        private static List<SyncRequestIssuer.PushOperation> DetermineOperations(IEnumerable<JournalingObject> entities)
        {
            List<SyncRequestIssuer.PushOperation> operations = new List<SyncRequestIssuer.PushOperation>();
            foreach (JournalingObject entity in entities)
            {
                if (entity.NeedsSync())
                {
                    List<Change> changes = entity.Changes();
                    BatchOperation batchOperation = entity.DetermineOperation(changes);
                    if (batchOperation != null)
                    {
                        operations.Add(new SyncRequestIssuer.PushOperation
                        {
                            Entity = entity,
                            Changes = changes,
                            BatchOperation = batchOperation
                        });
                    }
                }
            }
            return operations;
        }

        /// <summary>
        /// Runs to its end before it returns, so the request completes only after the quota and
        /// the step are stored.
        /// </summary>
        public void Visit(FetchUpdates request)
        {
            try
            {
                this._syncProgress.InProgress = true;
                // The saved fingerprints are mapped to the API's LastFetched shape for the
                // request, and StoreFetchUpdatesResponse replaces them with the ones in the reply.
                Update update = this._client.FetchUpdates(this._syncSettings.Fingerprints.Map<Business.Entities.Fingerprints, LastFetched>());
                this.StoreFetchUpdatesResponse(update);
                // If the quota call throws, the update is already stored but SyncStep is not
                // advanced.
                this._quota.Limit = this._client.FetchQuotaAsync().GetAwaiter().GetResult();
                this._syncProgress.SyncStep = SyncStep.FetchUpdates;
            }
            catch (WunderApiException ex)
            {
                this._exceptionHandler.UpdateNetworkStatus(ex);
                this._exceptionHandler.LogOutIfUnauthorized(ex);
                Log.Error(ex);
            }
            finally
            {
                this._syncProgress.InProgress = false;
            }
        }

        public void Visit(InitialSync initialSync)
        {
            try
            {
                this._syncProgress.InProgress = true;
                // Lists and tasks are stored with false here, whereas the fetch path stores them
                // with true.
                Update update = this._client.InitialSync();
                this._listHandler.Store(update.Lists, false);
                this._taskHandler.Store(update.Tasks, false);
                this._shareHandler.Store(update.Shares);
                // Dependencies are skipped after this partial load; the follow-up fetch ends with
                // LoadDependencies.
                this._dependencyLoader.SkipDependencies();
                // Set before the follow-up fetch, so if that fetch throws the step stays Initial
                // instead of reaching InitialFull.
                this._syncProgress.SyncStep = SyncStep.Initial;
                Update fetchedUpdate = this._client.FetchUpdates(this._syncSettings.Fingerprints.Map<Business.Entities.Fingerprints, LastFetched>());
                this.StoreFetchUpdatesResponse(fetchedUpdate);
                this._syncProgress.SyncStep = SyncStep.InitialFull;
            }
            catch (WunderApiException ex)
            {
                this._exceptionHandler.UpdateNetworkStatus(ex);
                this._exceptionHandler.LogOutIfUnauthorized(ex);
                Log.Error(ex);
            }
            finally
            {
                this._syncProgress.InProgress = false;
            }
        }

        public void Visit(FetchTaskUpdates fetchTaskUpdates)
        {
            try
            {
                this._syncProgress.InProgress = true;
                // Only tasks are fetched and stored; fingerprints, the quota and SyncStep are left
                // unchanged.
                TaskResponse[] tasks = this._client.GetTasks();

                this._taskHandler.Store(tasks, false);
            }
            catch (WunderApiException ex)
            {
                this._exceptionHandler.UpdateNetworkStatus(ex);
                this._exceptionHandler.LogOutIfUnauthorized(ex);
                Log.Error(ex);
            }
            finally
            {
                this._syncProgress.InProgress = false;
            }
        }

        private void StoreResponse(JournalingObject entity, BatchResponseItem response)
        {
            // By this point the changes are already committed, so a body that is not a DtoResponse
            // is logged and leaves the entity without the server's reply.
            DtoResponse dtoResponse = response.Body.ToConcreteBody() as Data.WunderAPI.Dto.DtoResponse;
            if (dtoResponse == null)
            {
                Log.Error("Batch response item could not be parsed:" + response.Body);
                return;
            }
            this.StoreResponse(entity, dtoResponse);
        }

        private void StoreResponse(JournalingObject entity, DtoResponse response)
        {
            // Order decides which handler wins: the first whose CanUpdateEntity returns true
            // updates the entity and the loop stops. If none accepts, the response is dropped
            // without a log.
            ISyncResponseHandler[] handlers = new ISyncResponseHandler[]
			{
				this._taskHandler,
				this._listHandler,
				this._reminderHandler
			};
            for (int i = 0; i < handlers.Length; i++)
            {
                ISyncResponseHandler handler = handlers[i];
                if (handler.CanUpdateEntity(entity, response))
                {
                    handler.UpdateEntity(entity, response);
                    return;
                }
            }
        }

        /// <summary>
        /// Fingerprints are written last, so if any store or the dependency load throws, the saved
        /// fingerprints keep their old values and the same range is requested again.
        /// </summary>
        private void StoreFetchUpdatesResponse(Update update)
        {
            this._listHandler.Store(update.Lists, true);
            this._shareHandler.Store(update.Shares);
            this._taskHandler.Store(update.Tasks, true);
            this._reminderHandler.Store(update.Reminders, true);
            this._friendsHandler.Store(update.Friends);
            this._eventsHandler.Store(update.Events);
            this._userHandler.Store(update.User.Item);
            this._settingsHandler.Store(update.Settings.Item);
            this._serviceHandler.Store(update.Services);
            this._dependencyLoader.LoadDependencies();
            this._syncSettings.Fingerprints = update.LastFetched.Map<LastFetched, Business.Entities.Fingerprints>();
        }
    }
}
