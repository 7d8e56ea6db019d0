using System.IO;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    /// <summary>
    /// Files by name relative to the data folder.
    /// </summary>
    public interface IStorageProvider
    {
        /// <summary>
        /// StorageProvider fails Create when the file exists; OpenWrite does not truncate.
        /// </summary>
        Task<Stream> CreateAsync(string name);
        Task<Stream> OpenReadAsync(string name);
        Task<Stream> OpenWriteAsync(string name);
        Task<bool> ExistsAsync(string name);
        Task<long> FileSizeAsync(string name);
        Task DeleteDirectoryAsync(string name);
        string GetLocalPath(string name);
        /// <summary>
        /// StorageProvider removes only the folder's contents, synchronously.
        /// </summary>
        Task Wipe();
    }
}
