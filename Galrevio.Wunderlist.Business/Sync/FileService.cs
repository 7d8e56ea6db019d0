/*
 * Manages the local and remote copies of task file attachments. New content is first copied into
 * the local attachment store, then uploaded through the file client, but only once the owning task
 * has a remote ID and the network is available. Downloads append to whatever is already stored
 * locally, and every progress report from either direction is pushed to subscribers of Progress. A
 * per-attachment cancellation dictionary is shared by the upload entry points, CancelUpload,
 * DeleteAttachment and Dispose. A background task started in the constructor resets attachments
 * left in a transfer state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FileService : IFileService, IDisposable
    {
        private readonly IDataContext _dataContext;
        private readonly Workspace _workspace;
        private readonly IStorageProvider _storageProvider;
        private readonly FileAttachmentStore _attachmentStore;
        private readonly INetworkStatus _network;

        private readonly IFileClient _client;
        private readonly FileResponseHandler _responseHandler;

        /// <summary>
        /// One source per attachment while it is being copied or uploaded; an entry is added before
        /// the work starts and removed in a finally block or by CancelUpload, so its presence also
        /// marks an upload in progress.
        /// </summary>
        private readonly Dictionary<FileAttachment, CancellationTokenSource> _cancellations;

        /// <summary>
        /// Receives the attachment itself on each progress report; subscribers read its
        /// TransferProgress rather than a separate value.
        /// </summary>
        private readonly Subject<FileAttachment> _progress;

        public FileService(IDataContext dataContext, IWorkspaceProvider workspace, IStorageProvider storageProvider, FileAttachmentStore attachmentStore, IRestClientProvider provider, INetworkStatus network, FileResponseHandler responseHandler)
        {
            _dataContext = dataContext;
            _workspace = workspace.Workspace;
            _storageProvider = storageProvider;
            _attachmentStore = attachmentStore;
            _network = network;

            _client = provider.FileClient;
            _responseHandler = responseHandler;

            _cancellations = new Dictionary<FileAttachment, CancellationTokenSource>();

            _progress = new Subject<FileAttachment>();

            // cleanup transfers
            Task.Factory.StartNew(CleanupStaleTransfers);
        }

        /// <summary>
        /// Exposed only as IObservable so callers can subscribe but cannot push values.
        /// </summary>
        public IObservable<FileAttachment> Progress { get { return _progress; } }

        /// <summary>
        /// Creates the record, then copies and uploads under one cancellation source. The recorded
        /// size comes from source.Length. If the task is not yet synced or the network is down, the
        /// upload step does nothing and the attachment is returned in WaitingForUpload.
        /// </summary>
        public async Task<FileAttachment> CreateAndUploadFileAttachment(Entities.Task task, string name, string mimeType, long fileSize, Stream source)
        {
            FileAttachment attachment = CreateFileAttachment(task, name, mimeType, source.Length);

            CancellationTokenSource cancellation = new CancellationTokenSource();
            // Registering before the copy lets CancelUpload stop the copy as well as the upload.
            _cancellations.Add(attachment, cancellation);

            try
            {
                await CopyToAttachmentStoreAsync(attachment, source, cancellation.Token);
                await UploadAttachmentAsync(attachment, cancellation.Token);
            }
            finally
            {
                // Runs on success and failure; if CancelUpload already removed the entry, Remove
                // simply returns false.
                _cancellations.Remove(attachment);
            }

            return attachment;
        }

        private FileAttachment CreateFileAttachment(Entities.Task task, string name, string mimeType, long fileSize)
        {
            FileAttachment attachment = new FileAttachment
            {
                TaskId = task.LocalID,
                Name = name,
                UploadedAt = DateTime.Now,
                UploadedById = _dataContext.Store.User.RemoteID,
                MimeType = mimeType,
                FileSize = fileSize
            };

            _workspace.InsertFile(0, attachment);

            return attachment;
        }

        public async Task UploadAttachmentAsync(FileAttachment attachment)
        {
            // If an entry already exists, the attachment is being copied or uploaded elsewhere and
            // this call returns without doing anything.
            if (!_cancellations.ContainsKey(attachment))
            {
                CancellationTokenSource cancellation = new CancellationTokenSource();
                _cancellations.Add(attachment, cancellation);

                try
                {
                    await UploadAttachmentAsync(attachment, cancellation.Token);
                }
                finally
                {
                    _cancellations.Remove(attachment);
                }
            }
        }

        public void CancelUpload(FileAttachment attachment)
        {
            CancellationTokenSource cancellation;
            if (_cancellations.TryGetValue(attachment, out cancellation))
            {
                cancellation.Cancel();
                _cancellations.Remove(attachment);
            }
        }

        /// <summary>
        /// Copies with a 1 MiB buffer and sets WaitingForUpload only after the whole stream is
        /// written. On any failure it blocks until the attachment's storage folder is deleted, then
        /// rethrows cancellation unchanged and wraps everything else in FileStoreException. The
        /// source is disposed in every case, so callers must not reuse it.
        /// </summary>
        private async Task CopyToAttachmentStoreAsync(FileAttachment attachment, Stream source, CancellationToken cancellation)
        {
            try
            {
                string storage = _attachmentStore.GetStorageName(attachment);

                using (Stream destination = await _storageProvider.CreateAsync(storage))
                {
                    await source.CopyToAsync(destination, 1048576, cancellation);
                }
                attachment.SetState(FileAttachmentState.WaitingForUpload);
            }
            catch (Exception exception)
            {
                // cleanup
                DeleteFromAttachmentStoreAsync(attachment).Wait();

                if (exception is OperationCanceledException)
                    throw;

                throw new FileStoreException(attachment, exception);
            }
            finally  // always dispose the stream
            {
                source.Dispose();
            }
        }

        /// <summary>
        /// Counts as synced only when the lookup finds a task and that task has a non-empty
        /// RemoteID.
        /// </summary>
        private bool IsTaskSynced(FileAttachment attachment)
        {
            Entities.Task task = _workspace.TaskByRemoteID(attachment.TaskId, attachment.TaskId);
            return task != null && !String.IsNullOrEmpty(task.RemoteID);
        }

        /// <summary>
        /// State is set to Uploading before the cancellation check, so a cancelled call still
        /// passes through the catch and ends in WaitingForUpload. Only WunderApiException is
        /// wrapped; cancellation, the FileNotFoundException from UploadFileAsync and other errors
        /// are rethrown as they are.
        /// </summary>
        private async Task UploadAttachmentAsync(FileAttachment attachment, CancellationToken cancellation)
        {
            if (IsTaskSynced(attachment) && await _network.IsAvailableAsync())
            {
                try
                {
                    attachment.SetState(FileAttachmentState.Uploading);

                    cancellation.ThrowIfCancellationRequested();

                    string storage = _attachmentStore.GetStorageName(attachment);

                    using (Stream source = await _storageProvider.OpenReadAsync(storage))
                    {
                        await UploadFileAsync(attachment, attachment.MimeType, source, cancellation);
                    }
                }
                catch (Exception exception)
                {
                    attachment.SetState(FileAttachmentState.WaitingForUpload);

                    if (exception is WunderApiException)
                        throw new FileUploadException(attachment, exception);

                    throw;
                }
            }
        }

        /// <summary>
        /// With no RemoteID, a remote record is created from the task's remote ID and the local ID.
        /// Otherwise the existing record is fetched again, which covers a retry after an earlier
        /// failed upload. The response is copied to the entity before the bytes are sent.
        /// </summary>
        private async Task UploadFileAsync(FileAttachment attachment, string mimeType, Stream source, CancellationToken cancellation)
        {
            attachment.TransferProgress = 0;

            Progress<ProgressInfo> reporter = new Progress<ProgressInfo>();
            reporter.ProgressChanged += (sender, value) =>
            {
                attachment.TransferProgress = value.CalculateRate();
                _progress.OnNext(attachment);
            };

            // Get a file response
            FileResponse attribs;
            if (String.IsNullOrEmpty(attachment.RemoteID))
            {
                var task = _workspace.TaskByRemoteID(attachment.TaskId, attachment.TaskId);
                attribs = await _client.CreateAttachmentAsync(task.RemoteID, attachment.LocalID, attachment.Name, source.Length, mimeType, cancellation);
            }
            else
            {
                attribs = await _client.GetAttachmentAsync(attachment.RemoteID);
            }
            // A record gone from the server (404 gives null) fails the upload like a missing file.
            if (attribs == null)
                throw new FileNotFoundException("The file is gone from the server.", attachment.Name);

            // copy response info to entity
            _responseHandler.UpdateEntity(attachment, attribs);

            // upload
            await _client.UploadAttachmentAsync(attribs, source, reporter, cancellation);

            // the file is now available both locally and remotely
            attachment.TransferProgress = 100;
            // Downloaded is correct here because the local store already holds the same bytes that
            // were just uploaded.
            attachment.SetState(FileAttachmentState.Downloaded);
        }

        /// <summary>
        /// Returns at once when the local file is complete. Otherwise it appends after the stored
        /// bytes and passes the current length as the offset; for example, 40 of 100 bytes present
        /// gives offset 40.
        /// </summary>
        public async Task DownloadAttachmentAsync(FileAttachment attachment, CancellationToken cancellation)
        {
            if (!await IsDownloaded(attachment))
            {
                attachment.SetState(FileAttachmentState.Downloading);

                try
                {
                    // fetch a new read address if 'ReadAddressExpiresAt' has passed
                    if (DateTime.UtcNow > attachment.ReadAddressExpiresAt)
                    {
                        await UpdateAttachmentAsync(attachment);
                    }

                    using (Stream destination = await _storageProvider.OpenWriteAsync(_attachmentStore.GetStorageName(attachment)))
                    {
                        destination.Seek(0, SeekOrigin.End);
                        await DownloadAttachmentAsync(attachment, destination, cancellation, destination.Length);
                    }

                    // all good
                    attachment.SetState(FileAttachmentState.Downloaded);
                }
                catch (Exception exception)
                {
                    attachment.SetState(FileAttachmentState.WaitingForDownload);

                    // FileNotFoundException derives from IOException, so a file gone from the
                    // server is also wrapped in FileDownloadException; cancellation is rethrown
                    // unchanged.
                    if (exception is WunderApiException || exception is IOException)
                        throw new FileDownloadException(attachment, exception);

                    throw;
                }
            }
        }

        /// <summary>
        /// Complete means stored length equals FileSize and is above zero. A null FileSize, an
        /// empty file or a partial 40 of 100 bytes all return false.
        /// </summary>
        private async Task<bool> IsDownloaded(FileAttachment file)
        {
            // first the back store needs to contain the file
            if (!await _attachmentStore.IsAvailable(file))
                return false;

            // secondly the length must match
            string name = _attachmentStore.GetStorageName(file);
            long length = await _storageProvider.FileSizeAsync(name);

            return (length > 0 && length == file.FileSize);
        }

        private async Task UpdateAttachmentAsync(FileAttachment attachment)
        {
            FileResponse response = await _client.GetAttachmentAsync(attachment.RemoteID);
            // A file gone from the server (404 gives null) fails the download like a missing file.
            if (response == null)
                throw new FileNotFoundException("The file is gone from the server.", attachment.Name);
            // Goes through HandleResponse, whereas the upload path copies its response with
            // UpdateEntity.
            _responseHandler.HandleResponse(response);
        }

        private async Task DownloadAttachmentAsync(FileAttachment attachment, Stream destination, CancellationToken cancellation, long offset)
        {
            Progress<ProgressInfo> reporter = new Progress<ProgressInfo>();

            reporter.ProgressChanged += (sender, value) =>
            {
                // update the file's size if it exceeds the previously known.
                ApplyFileSize(attachment, value);

                // The offset is passed along so that already-stored bytes count toward the rate.
                attachment.TransferProgress = value.CalculateRate(offset);
                _progress.OnNext(attachment);
            };

            // Sets an initial value before the first report, and only when the size is known.
            if(attachment.FileSize != null)
                attachment.TransferProgress = ProgressInfo.CalculateRate(offset, (long) attachment.FileSize);

            await _client.DownloadAttachmentAsync(attachment.ReadAddress, destination, reporter, cancellation);
        }

        /// <summary>
        /// Only grows the size or fills it in; it never shrinks. With FileSize 100, a ContentLength
        /// of 150 gives 150, while 80 leaves 100. With no ContentLength the size stays unchanged,
        /// even if it is null.
        /// </summary>
        private static void ApplyFileSize(FileAttachment attachment, ProgressInfo info)
        {
            if (!attachment.FileSize.HasValue || (info.ContentLength.HasValue && info.ContentLength.Value > attachment.FileSize.Value))
            {
                if (info.ContentLength.HasValue)
                    attachment.FileSize = info.ContentLength.Value;
            }
        }

        /// <summary>
        /// Cancels any running upload, deletes the entity, then removes the local folder five
        /// seconds later on the default scheduler.
        /// </summary>
        public void DeleteAttachment(FileAttachment attachment)
        {
            CancelUpload(attachment);
            attachment.Delete();

            Scheduler.Default.Schedule(
                TimeSpanExtensions.Seconds(5),
                () =>
                {
                    // Running this sync stops the cloud file service from reporting an error
                    DeleteFromAttachmentStoreAsync(attachment);
                });
        }

        /// <summary>
        /// Removes the attachment's whole storage folder. IOException is swallowed so a missing or
        /// busy folder does not fail the caller; other exceptions propagate.
        /// </summary>
        private async Task DeleteFromAttachmentStoreAsync(FileAttachment attachment)
        {
            //we need to delete all of the different entries.

            try
            {
                await _storageProvider.DeleteDirectoryAsync(_attachmentStore.GetStorageFolder(attachment));
            }
            catch (IOException)
            {
                // ignore error
            }
        }

        /// <summary>
        /// Runs once, on a background task started by the constructor.
        /// </summary>
        private void CleanupStaleTransfers()
        {
            // Check for the presence of stale transfers, as we only support foreground transfers this should never happen.

            foreach (FileAttachment file in _workspace.Files)
            {
                // The checks are separate ifs, but each one sets a state that no later check
                // matches, so a file is handled at most once.
                if (file.State == FileAttachmentState.Downloading)
                {
                    //We were still downloading, set it back to initial
                    file.State = FileAttachmentState.WaitingForDownload;
                }

                // Files still New never finished their local copy, so they are deleted together
                // with their stored data.
                if (file.State == FileAttachmentState.New)
                {
                    //We never got a chance to start uploading, clean it up, as it's basically worthless at this point
                    DeleteAttachment(file);
                }

                if (file.State == FileAttachmentState.Uploading)
                {
                    //We were still uploading, set it back to waiting for upload
                    file.SetState(FileAttachmentState.WaitingForUpload);
                }
            }
        }

        /// <summary>
        /// Cancels every registered transfer; the awaiting callers then see
        /// OperationCanceledException.
        /// </summary>
        public void Dispose()
        {
            foreach (CancellationTokenSource cancellation in _cancellations.Values)
            {
                cancellation.Cancel();
            }
        }
    }
}
