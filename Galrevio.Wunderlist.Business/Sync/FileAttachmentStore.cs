/*
 * Builds the storage name for an attachment as a file named by its CleanedName inside a folder
 * named by its StorageKey under Attachments. It then asks the storage provider whether that name
 * exists or what local path it maps to.
 */
using System.IO;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FileAttachmentStore
    {
        private readonly IStorageProvider _storage;

        public FileAttachmentStore(IStorageProvider storage)
        {
            _storage = storage;
        }

        public Task<bool> IsAvailable(FileAttachment file)
        {
            return _storage.ExistsAsync(GetStorageName(file));
        }

        public string GetLocalPath(FileAttachment file)
        {
            return _storage.GetLocalPath(GetStorageName(file));
        }

        public string GetStorageFolder(FileAttachment file)
        {
            return string.Format(@"Attachments\{0}", file.StorageKey);
        }

        public string GetStorageName(FileAttachment file)
        {
            // With StorageKey k1 and CleanedName a.png this yields Attachments\k1\a.png on
            // Windows.
            return Path.Combine(GetStorageFolder(file), file.CleanedName);
        }
    }
}
