/*
 * Maps relative names onto paths under a data folder taken from the data context once, at
 * construction, and exposes file and folder operations as tasks. Create, OpenRead, OpenWrite and
 * DeleteDirectory run their synchronous bodies through Task.Factory.StartNew, while ExistsAsync
 * and Wipe do their work on the calling thread before returning a task. Create and OpenWrite make
 * sure the target's parent folders exist before opening. Deletion is best effort: entries that are
 * read-only or in use are skipped instead of failing the whole operation.
 */
using System.IO;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public class StorageProvider : IStorageProvider
    {
        /// <summary>
        /// Root that every name is combined with; it is fixed when the provider is constructed.
        /// </summary>
        private readonly string _baseFolder;


        public StorageProvider(IDataContext dataContext)
        {
            this._baseFolder = dataContext.GetDataFolder();
        }


        public async Task<Stream> CreateAsync(string name)
        {
            return await Task.Factory.StartNew(() => this.Create(name));
        }


        public async Task<Stream> OpenReadAsync(string name)
        {
            return await Task.Factory.StartNew(() => this.OpenRead(name));
        }


        public async Task<Stream> OpenWriteAsync(string name)
        {
            return await Task.Factory.StartNew(() => this.OpenWrite(name));
        }


        public Task<bool> ExistsAsync(string name)
        {
            string localPath = Path.Combine(this._baseFolder, name);

            return TaskEx.FromResult(File.Exists(localPath));
        }


        public async Task<long> FileSizeAsync(string name)
        {
            // Checked first so that a missing file raises FileNotFoundException carrying the
            // caller's relative name.
            if(!(await this.ExistsAsync(name)))
                throw new FileNotFoundException("Could not find file", name);

            string localPath = Path.Combine(this._baseFolder, name);
            FileInfo fileInfo = new FileInfo(localPath);

            return fileInfo.Length;
        }


        public Task DeleteDirectoryAsync(string name)
        {
            return Task.Factory.StartNew(() => this.DeleteDirectory(name));
        }


        public string GetLocalPath(string name)
        {
            return Path.Combine(this._baseFolder, name);
        }


        public Task Wipe()
        {
            // Empties the data folder but keeps the folder itself; entries that cannot be deleted
            // are silently left behind.
            TryRemoveFiles(this._baseFolder);

            return TaskEx.Completed;
        }

        private Stream Create(string name)
        {
            var localPath = Path.Combine(this._baseFolder, name);
            CreateDirectory(localPath);
            // FileMode.CreateNew throws IOException if the file already exists, so Create never
            // replaces a file; OpenWrite is the way to write to an existing one.
            return new FileStream(localPath, FileMode.CreateNew, FileAccess.Write);
        }


        private Stream OpenRead(string name)
        {
            var localPath = Path.Combine(this._baseFolder, name);
            return File.OpenRead(localPath);
        }


        private Stream OpenWrite(string name)
        {
            var localPath = Path.Combine(this._baseFolder, name);
            if (!File.Exists(localPath))
            {
                CreateDirectory(localPath);
            }
            // Opens the file if it exists or creates it otherwise, positioned at the start and
            // without truncating existing content.
            return File.OpenWrite(localPath);
        }


        /// <summary>
        /// Expects a file path and creates that file's parent folder chain; when GetDirectoryName
        /// returns null, as for a root path, nothing is created.
        /// </summary>
        private static void CreateDirectory(string path)
        {
            var directory = Path.GetDirectoryName(path);
            if(directory != null)
                Directory.CreateDirectory(directory);
        }


        private void DeleteDirectory(string name)
        {
            var localPath = Path.Combine(this._baseFolder, name);
            if (!Directory.Exists(localPath)) 
                return;
            
            // Clears the folder's files and subfolders first, then deletes the folder itself; if a
            // file is locked, that final delete fails quietly and the folder stays.
            TryRemoveFiles(localPath);
            TryDeleteDirectory(new DirectoryInfo(localPath));
        }


        private static void TryRemoveFiles(string folder)
        {
            if (!Directory.Exists(folder))
                return;

            DirectoryInfo dir = new DirectoryInfo(folder);

            foreach (var file in dir.GetFiles())
                TryDeleteFile(file);

            // Each subfolder is deleted recursively in one call, so a single locked file deep
            // inside leaves that whole subfolder in place.
            foreach(var subFolder in dir.GetDirectories())
                TryDeleteDirectory(subFolder);
        }


        private static void TryDeleteFile(FileInfo file)
        {
            try
            {
                file.Delete();
            }
            catch (System.UnauthorizedAccessException)
            {
                // exception could happen e.g. if the files are readonly
            }
            catch (System.IO.IOException)
            {
                // the file may still be in use
            }
        }


        private static void TryDeleteDirectory(DirectoryInfo dir)
        {
            try
            {
                dir.Delete(recursive: true);
            }
            catch (System.UnauthorizedAccessException)
            {
                // exception could happen e.g. if the files are readonly
            }
            catch (System.IO.IOException)
            {
                // the directory may still be in use
            }
        }
    }
}
