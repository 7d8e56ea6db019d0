/*
 * Owns the local Store, which is loaded lazily on first use from Wunderlist.dat under the user's
 * application data folder. The auth token is decrypted after loading and re-encrypted before each
 * save. A save writes a temp file, turns the previous data file into the .bak copy, then moves the
 * temp file into place. If the main file fails to load, loading falls back to that backup once. A
 * static lock serializes loads and saves across all instances.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public sealed class DataContext : IDataContext, IDisposable
    {
        private const string DataFilename = "Wunderlist.dat";

        private readonly IStoreSerializer _serializer;
        private readonly AuthTokenEncrypter _encrypter;
        private readonly Lazy<Store> _store;
        
        /// <summary>
        /// Uses the DPAPI-based DataProtection by default.
        /// </summary>
        public DataContext(IStoreSerializer serializer)
            : this(serializer, new AuthTokenEncrypter(new DataProtection()))
        {
        }

        public DataContext(IStoreSerializer serializer, AuthTokenEncrypter encrypter)
        {
            _serializer = serializer;
            _encrypter = encrypter;

            DataFolder = Path.Combine
            (
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                @"renvaRex\Wunderlist"
            );

            // With true, Load runs at most once even under concurrent first access to Store, a
            // save or Dispose.
            _store = new Lazy<Store>(Load, true);
        }

        public IStore Store
        {
            get
            {
                return _store.Value;
            }
        }

        private static readonly object SyncRoot = new object();

        public Task SaveAsync()
        {
            // RunSynchronously finishes the save before the method returns, and any exception is
            // stored in the task rather than thrown.
            var result = new Task(Save);
            result.RunSynchronously();

            return result;
        }

        private void Save()
        {
            // Reading Value forces a load if nothing was read yet.
            Store store = _store.Value;

            lock (SyncRoot)
            {
                string tempPath = GetTempDataPath();
                // Refreshes the encrypted token from the plain one, so the serialized Store
                // carries the current token in encrypted form.
                _encrypter.ProtectAuthToken(store.User);

                _serializer.Save(store, tempPath);

                string path = GetDataPath();
                string backupPath = GetBackupPath();
                // The order matters because File.Move fails when the target exists. The old backup
                // is removed, the current file becomes the backup, then the temp file is moved in.
                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                }

                if (File.Exists(path))
                {
                    File.Move(path, backupPath);
                }

                File.Move(tempPath, path);
            }
        }

        public void Reset()
        {
            Store.Reset();
        }

        public string GetDataFolder()
        {
            // CreateDirectory does nothing when the folder exists, so every path getter makes sure
            // the folder is there.
            Directory.CreateDirectory(DataFolder);
            return DataFolder;
        }

        private Store Load()
        {
            lock (SyncRoot)
            {
                Store store = LoadFromFile(GetDataPath());
                _encrypter.UnprotectAuthToken(store.User);

                // This is switched on only after loading and migration have finished.
                JournalingObject.JournalingActive = true;

                return store;
            }
        }

        private Store LoadFromFile(string path, bool retryWithBackup = true)
        {
            try
            {
                Store store = _serializer.Load(path);
                // A null store skips migration and is returned unchanged.
                if (store != null)
                {
                    new StoreMigration().Migrate(store);
                }
                return store;
            }
            catch (Exception exception)
            {
                // Any failure on the main file, including during migration, retries once with the
                // .bak file. A second failure is wrapped in StoreLoadException with the original
                // cause.
                if (retryWithBackup)
                {
                    return LoadFromFile(GetBackupPath(), retryWithBackup: false);
                }

                throw new StoreLoadException("The local store can't be loaded!", exception);
            }
        }

        internal string GetDataPath()
        {
            return Path.Combine(GetDataFolder(), DataFilename);
        }

        internal string GetBackupPath()
        {
            return GetDataPath() + ".bak";
        }

        internal string GetTempDataPath()
        {
            // The temp file, ~Wunderlist.dat, sits beside the data file.
            return Path.Combine(GetDataFolder(), "~" + DataFilename);
        }

        internal string DataFolder { get; set; }

		public void Dispose()
		{
			// Disposing always saves, loading the store first if it was never accessed.
			Save();
		}
	}
}
