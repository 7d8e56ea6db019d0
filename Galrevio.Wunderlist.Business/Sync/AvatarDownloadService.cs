/*
 * Downloads avatar images into the data folder and returns their local paths as tasks. Each
 * request maps its address to a file path named by a hash. A file already on disk is reused.
 * Otherwise one download is started per key, and callers asking for the same key while it runs
 * share that task. The key is the address for third-party images and the target file path for
 * server avatars. A finished download removes its key, and API failures give a null path rather
 * than a faulted task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.WunderAPI;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class AvatarDownloadService : IAvatarDownloadService
    {
        private readonly string _baseFolder;
        private readonly IFileDownloader _fileDownloader;
        private readonly IClient _client;
        private readonly User _user;
        /// <summary>
        /// Holds the running downloads, keyed by address or file path. Every access locks its
        /// SyncRoot, because callers and finishing background tasks touch it from different
        /// threads.
        /// </summary>
        private readonly Dictionary<string, Task<string>> _downloads = new Dictionary<string, Task<string>>();

        public AvatarDownloadService(IDataContext dataContext, IRestClientProvider provider, IFileDownloader fileDownloader)
        {
            _fileDownloader = fileDownloader;
            _baseFolder = dataContext.GetDataFolder();
            _client = provider.WunderClient;
            _user = dataContext.Store.User;
        }

        public Task<string> DownloadFromThirdParty(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                // A null or empty address gets the shared NullResult task, whose value is null.
                return NullResult;
            }

            // Any address not starting with "http" is taken as a local path and returned
            // unchanged.
            if (IsLocal(address))
            {
                return Task.Factory.StartNew(() => address);
            }

            var desiredFileName = CreateDesiredFilePath(address, _baseFolder);

            // When no file is found, FindExistingFile gives null or empty. A found file is
            // returned without downloading.
            var fullName = _fileDownloader.FindExistingFile(_baseFolder, desiredFileName);
            if (!string.IsNullOrEmpty(fullName))
            {
                return Task.Factory.StartNew(() => fullName);
            }

            // The check and the add share one lock, so two callers asking for the same address get
            // one task instead of starting two downloads.
            lock (((ICollection)_downloads).SyncRoot)
            {
                if (_downloads.ContainsKey(address))
                {
                    return _downloads[address];
                }

                var task = Task.Factory.StartNew(() => DownloadFromThirdParty(address, desiredFileName));

                _downloads.Add(address, task);

                return task;
            }
        }

        /// <summary>
        /// The finally block takes the same lock as the caller, so even a download that ends at
        /// once cannot remove its entry before the caller has added it.
        /// </summary>
        private string DownloadFromThirdParty(string address, string desiredFileName) 
        {
            string downloaded;
            
            try { downloaded = _fileDownloader.DownloadFromThirdParty(address, desiredFileName); }
            catch (WunderApiException) { downloaded = null; }
            // API failures give null rather than a faulted task. Dropping the entry however the
            // download ends lets a later call check the disk again.
            finally { lock (((ICollection)_downloads).SyncRoot) { _downloads.Remove(address); } }

            return downloaded;
        }

        public Task<string> DownloadFromWunderApi(string userid, string address, SupportedAvatarSize sizeInPixels)
        {
            if (string.IsNullOrEmpty(userid))
            {
                // userid becomes part of the request path, so it is required. A missing address,
                // by contrast, just gives a null result.
                throw new ArgumentNullException("userid");
            }

            if (string.IsNullOrEmpty(address))
            {
                return NullResult;
            }

            // Enum.IsDefined rejects integers cast to the enum that match none of its named sizes.
            if (!Enum.IsDefined(typeof (SupportedAvatarSize), sizeInPixels))
            {
                throw new ArgumentOutOfRangeException(
                    "sizeInPixels",
                    "Size in pixels must be have value 25, 28, 30, 32, 50, 54, 56, 60, 64, 108, 128, 256, 512!");
            }

            // The size's enum name is added to the address before hashing, so each size of one
            // address gets its own file.
            var desiredFileName = CreateDesiredFilePath(address, _baseFolder, sizeInPixels);

            var fullName = _fileDownloader.FindExistingFile(_baseFolder, desiredFileName);
            if (!string.IsNullOrEmpty(fullName))
            {
                return Task.Factory.StartNew(() => fullName);
            }

            // Keyed by the file, so each size of one address gets its own download.
            lock (((ICollection)_downloads).SyncRoot)
            {
                if (_downloads.ContainsKey(desiredFileName))
                {
                    return _downloads[desiredFileName];
                }

                // Setting Path replaces any path on the server address, giving userid/avatar with
                // the size as an integer, for example size=64.
                var path = new UriBuilder(_client.Server) {Path = userid + "/avatar", Query = string.Format("size={0}", (int) sizeInPixels)};
                var uri = path.ToString();

                var task = Task.Factory.StartNew(() => DownloadFromWunderApi(uri, desiredFileName));

                _downloads.Add(desiredFileName, task);

                return task;
            }
        }

        private string DownloadFromWunderApi(string uri, string desiredFileName) 
        {
            string downloaded;

            // The auth token is read when the download runs, so a token replaced by a password
            // change is used from then on.
            try { downloaded = _fileDownloader.DownloadFromWunderApi(uri, desiredFileName, _user.AuthToken); }
            catch (WunderApiException) { downloaded = null; }
            finally { lock(((ICollection)_downloads).SyncRoot) { _downloads.Remove(desiredFileName); } }

            return downloaded;
        }

        private static string CreateDesiredFilePath(string address, string folder)
        {
            // The file name is a hash of the address that is the same in every run, so equal
            // addresses map to the same file.
            return Path.Combine(folder, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(address))));
        }

        private static string CreateDesiredFilePath(string address, string folder, SupportedAvatarSize sizeInPixels)
        {
            return CreateDesiredFilePath(address + sizeInPixels, folder);
        }

        private static bool IsLocal(string address)
        {
            // The prefix check is case-sensitive, so "https" addresses also count as remote, but
            // an upper-case "HTTP" address is treated as local.
            return !address.StartsWith("http");
        }

        /// <summary>
        /// One shared task, created once for the type, gives null to every caller that passes no
        /// address.
        /// </summary>
        private static readonly Task<string> NullResult = Task.Factory.StartNew(() => (string)null);
    }
}
