/*
 * Keeps the workspace's file attachments in step with the server. The constructor subscribes to
 * local FileDeleted events, network availability, sync-step progress and realtime changesets, and
 * Dispose ends all of those subscriptions. Start does a full attachment fetch only while no
 * changeset id is stored, and saves the returned id. Local changes are pushed when the network
 * becomes available or after the FetchUpdates sync step: files flagged deleted are removed on the
 * server, and files waiting for upload are uploaded. Realtime changesets either delete the local
 * copy, are ignored when they echo a local upload, or go to the response handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FileSync : IDisposable
    {
        /// <summary>
        /// Holds every subscription made in the constructor so Dispose can end them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private readonly IFileRealtimeUpdates _realtimeUpdates;
        private readonly IFileService _files;
        private readonly IFileClient _fileClient;
        private readonly FileResponseHandler _responseHandler;
        private readonly Workspace _workspace;
        private readonly SyncSettings _syncSettings;
        private readonly User _user;

        public FileSync(IFileRealtimeUpdates realtimeUpdates,
                        IFileService files,
                        SyncProgress syncProgress,
                        IRestClientProvider clients,
                        INetworkStatus network,
                        FileResponseHandler responseHandler,
                        IWorkspaceProvider workspace,
                        ISettingsProvider settings)
        {
            _realtimeUpdates = realtimeUpdates;
            _files = files;
            _fileClient = clients.FileClient;
            _responseHandler = responseHandler;
            _workspace = workspace.Workspace;
            _syncSettings = settings.SyncSettings;
            _user = settings.User;

            // Each FileDeleted event on the current event stream starts a server-side removal of
            // that file, through the same method PushChanges uses for files flagged deleted.
            _subscriptions.Add(
                EventFilters.FileEvents<FileDeleted>(Events.Current)
                    .Subscribe(e =>
                               TryDeleteAttachmentOnServer(e.File)));
            _subscriptions.Add(network.Availability.Subscribe(OnAvailabilityChanged));
            _subscriptions.Add(syncProgress.SyncSteps.Subscribe(OnSyncStepFinished));
 
            _subscriptions.Add(_realtimeUpdates.Subscribe(OnRealtimeUpdate));
        }

        /// <summary>
        /// Callers cannot await this method because it is async void. InitialSync returns early for
        /// unregistered users and leaves LastChangeset empty, so a later Start tries the full fetch
        /// again.
        /// </summary>
        public async void Start()
        {
            if (string.IsNullOrEmpty(_syncSettings.LastChangeset))
                await InitialSync();
        }

        private async Task InitialSync()
        {
            if (_user.Unregistered) return;

            try
            {
                AttachmentsResponse response =
                    await _fileClient.GetAttachmentsAsync();

                _responseHandler.HandleResponses(response.FileResponses);

                // The change id is saved only after the handler has processed every response. If
                // the fetch throws a WunderApiException, the error is logged, LastChangeset stays
                // unset, and the next Start repeats the fetch.
                _syncSettings.LastChangeset = response.LastChangeId;
            }
            catch (WunderApiException ex)
            {
                Log.Error(ex);
            }
        }

        // load files for a specifc task
        public async Task FetchFilesForTask(string taskId){

            // No change id is stored here, so a per-task fetch does not affect whether Start later
            // runs a full sync.
            if (_user.Unregistered) return;

            try
            {
                FileResponse[] response = 
                   await _fileClient.GetAttachmentsAsync(taskId);

                _responseHandler.HandleResponses(response);

            }
            catch (WunderApiException ex)
            {
                // API errors are logged and swallowed, so the returned task completes normally
                // even when the fetch fails.
                Log.Error(ex);
            }

        }


        private void OnAvailabilityChanged(bool isAvailable)
        {
           if(isAvailable)
                PushChanges();
        }

        private void OnSyncStepFinished(SyncStep step)
        {
            // Only the FetchUpdates step triggers work here. The realtime connection is checked
            // first, and then pending deletes and uploads are pushed.
            if (step == SyncStep.FetchUpdates)
            {
                _realtimeUpdates.CheckConnection();
                PushChanges();
            }
        }

        /// <summary>
        /// Deletions are started before uploads. Each per-file call is fire-and-forget, so this
        /// method returns before any server call finishes. A file is uploaded only when its state
        /// is UploadRequired and its RemoteID is empty; a file that already has a remote id is
        /// skipped.
        /// </summary>
        private void PushChanges()
        {
            // delete any files that need deleting
            _workspace.Files.Where(f => f.IsDeleted).ForEach(TryDeleteAttachmentOnServer);

            // begin the upload of files that haven't been uploaded yet
            _workspace.Files.Where(f => f.State == FileAttachmentState.UploadRequired && string.IsNullOrEmpty(f.RemoteID)).ForEach(StartUploadFile);
        }

        private void StartUploadFile(FileAttachment att)
        {
            // UploadFile is async void, so the started task finishes at UploadFile's first await,
            // not when the upload completes.
            Task.Factory.StartNew(() => UploadFile(att));
        }

        private async void UploadFile(FileAttachment file)
        {
            try
            {
                // Cancellation and FileException are dropped, which leaves the attachment as it
                // was. If it is still UploadRequired with no remote id, the next PushChanges picks
                // it up again.
                await _files.UploadAttachmentAsync(file);
            }
            catch (OperationCanceledException)
            {
            }
            catch (FileException)
            {
            }
        }

        private void OnRealtimeUpdate(Changeset changeset)
        {
            // A "delete" changeset removes the local copy. A "create" whose local_identifier
            // matches a workspace file is this client's own upload coming back, so it is ignored.
            // Everything else goes to the response handler, including a "create" without that key
            // or with an unknown id.
            if (changeset.Verb == "delete")
            {
                OnRealtimeFileDeleted(changeset);
            } 
            else if ((changeset.Verb == "create") &&
                    (changeset.Data.ContainsKey("local_identifier"))&&
                    null != _workspace.FileByLocalID(changeset.Data["local_identifier"] as string)) 
            {
                // local upload already exists
            }
            else
            {
                _responseHandler.HandleResponse(changeset.SubjectId, changeset.Data);
            }
        }

        private void OnRealtimeFileDeleted(Changeset changeset)
        {
            var file = _workspace.FileByRemoteID(changeset.SubjectId);
            // Files already flagged deleted are skipped, so a server-side delete does not repeat a
            // local deletion.
            if (file != null && !file.IsDeleted)
            {
                _files.DeleteAttachment(file);
            }
        }

        /// <summary>
        /// A file with no RemoteID skips the server call and is simply removed from the workspace.
        /// </summary>
        private async void TryDeleteAttachmentOnServer(FileAttachment file)
        {
            try
            {
                if (!string.IsNullOrEmpty(file.RemoteID))
                    await _fileClient.RemoveAttachmentAsync(file.RemoteID);
            }
            catch (Exception ex)
            {
                // A wrapped exception is flattened to its first inner exception, so a
                // WunderApiException inside an AggregateException is recognised. API errors end
                // the method silently and leave the file in the workspace, so a later PushChanges
                // retries it. Other exceptions are rethrown as they were caught, still wrapped.
                if (ex is AggregateException)
                    ex = (ex as AggregateException).Flatten().InnerException;

                if (ex is WunderApiException)
                    return;

                throw;
            }

            // Removal happens only after the server call returned without an API error. The
            // Contains check skips files that are already gone.
            if (_workspace.Files.Contains(file))
                _workspace.RemoveFile(file);
        }

        public void Dispose()
        {
            // Clearing the list after disposing means a second Dispose call does nothing more.
            _subscriptions.ForEach(s => s.Dispose());
            _subscriptions.Clear();
        }
    }
}
