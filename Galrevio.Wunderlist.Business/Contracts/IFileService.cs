/*
 * Uploads, downloads, cancels and deletes file attachments, and reports progress as an observable
 * stream of attachments. Task here is the threading task type, so the owning entity task is
 * written as Entities.Task. Downloads take a cancellation token, while uploads are cancelled per
 * attachment.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using System.IO;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IFileService
    {
        IObservable<FileAttachment> Progress { get; }
        Task<FileAttachment> CreateAndUploadFileAttachment(Entities.Task task, string name, string mimeType, long fileSize, Stream source);
        Task UploadAttachmentAsync(FileAttachment attachment);
        void CancelUpload(FileAttachment attachment);
        Task DownloadAttachmentAsync(FileAttachment attachment, CancellationToken cancellation);
        void DeleteAttachment(FileAttachment attachment);
    }
}
