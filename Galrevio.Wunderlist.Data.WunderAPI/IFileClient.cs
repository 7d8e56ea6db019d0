/*
 * Async contract for task attachments. Uploading takes two steps: CreateAttachmentAsync registers
 * a file's name, size and MIME type and returns a FileResponse, and UploadAttachmentAsync then
 * takes that FileResponse together with the source stream. Uploads and downloads report
 * ProgressInfo and accept cancellation. Listings, single reads, changesets and removal are
 * separate calls.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IFileClient
    {
        Task<FileResponse> CreateAttachmentAsync(string taskId, string localId, string name, long fileSize, string mimeType, CancellationToken cancellationToken);
        Task UploadAttachmentAsync(FileResponse file, Stream source, IProgress<ProgressInfo> progress, CancellationToken cancellationToken);
        Task<FileResponse[]> GetAttachmentsAsync(string taskId);
        Task<AttachmentsResponse> GetAttachmentsAsync();
        Task<FileResponse> GetAttachmentAsync(string fileId);
        Task<ChangesetResponse[]> GetChangesetsAsync(string lastId);
        Task RemoveAttachmentAsync(string fileId);
        Task DownloadAttachmentAsync(string address, Stream destination, IProgress<ProgressInfo> progress, CancellationToken cancelToken);
    }
}
