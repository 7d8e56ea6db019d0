/*
 * Signs a user in by email and password or by a Facebook token, then prepares local data for that
 * account and starts an initial sync. Both sign-in calls run on a background task whose errors are
 * logged. API errors are passed to the shared exception handler. After a successful call, data
 * from another account is wiped, and offline or older data is migrated. User and settings values
 * are stored, and only then is the sync issued. The class also handles logout with or without
 * keeping data, and switches to an unregistered trial account that is migrated and filled with
 * starter content.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Akavache;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class LoginService : ILoginService
    {
        private readonly IClient _client;
        private readonly IDataContext _dataContext;
        private readonly IStorageProvider _storage;
        private readonly Lazy<IBlobCache> _cache;
        private readonly UserResponseHandler _userHandler;
        private readonly ISettingsResponseHandler _settingsHandler;
        private readonly IPrepopulator _prepopulator;
        private readonly IWunderlist1Migration _migration;
        private readonly IAskForMigration _askForMigration;
        private readonly UserSettings _userSettings;
        private readonly User _user;
        private readonly WorkspaceCleaner _workspaceCleaner;
        private readonly ISyncService _syncService;

        public LoginService(IRestClientProvider client, IDataContext dataContext, IStorageProvider storage, Lazy<IBlobCache> cache, UserResponseHandler userHandler, ISettingsResponseHandler settingsHandler, IPrepopulator prepopulator, IWunderlist1Migration migration, IAskForMigration askForMigration, WorkspaceCleaner workspaceCleaner, ISyncService syncService)
        {
            this._client = client.WunderClient;
            this._dataContext = dataContext;
            this._storage = storage;
            this._cache = cache;
            this._userHandler = userHandler;
            this._userSettings = dataContext.Store.UserSettings;
            this._user = dataContext.Store.User;
            this._settingsHandler = settingsHandler;
            this._prepopulator = prepopulator;
            this._migration = migration;
            this._askForMigration = askForMigration;
            this._workspaceCleaner = workspaceCleaner;
            this._syncService = syncService;
        }

        private IStore Store
        {
            get { return _dataContext.Store; }
        }

        private User User
        {
            get { return Store.User; }
        }

        public Task<LoginResult> Login(string email, string password)
        {
            return SyncExtensions.LogErrors<LoginResult>(
            Task.Factory.StartNew(() => this.DoLogin(email, password)));
        }

        public Task<LoginResult> LoginWithFacebook(string authToken)
        {
            return SyncExtensions.LogErrors<LoginResult>(
            Task.Factory.StartNew(() => this.DoLoginWithFacebook(authToken)));
        }

        LoginResult DoLogin(string email, string password)
        {
            return TryLogin(() => _client.Login(email, password), facebookConnected: false);
        }

        LoginResult DoLoginWithFacebook(string authToken)
        {
            return TryLogin(() => _client.Login(authToken), facebookConnected: true);
        }

        /// <summary>
        /// If the handler returns instead of throwing its own wrapped exception, the original API
        /// exception is rethrown. No API failure reaches OnLoginSuccess.
        /// </summary>
        LoginResult TryLogin(Func<LoginResponse> loginAction, bool facebookConnected)
        {
            try
            {
                return OnLoginSuccess(loginAction(), facebookConnected);
            }
            catch (WunderApiException exception)
            {
                ExceptionHandler.WrapAndThrowApiExceptions(exception);
                throw;
            }
        }

        LoginResult OnLoginSuccess(LoginResponse user, bool facebookConnected)
        {
            // Wiping comes first, so the migration steps below never move another account's lists
            // into the new one.
            if (IsDifferentUser(user))
            {
                Wipe();
            }

            // The unregistered flag must be read here, before StoreUser sets it to false.
            // Otherwise the offline data of a trial user would never be offered for migration.
            if (_user.Unregistered)
            {
                MigrateOfflineData();
            }
            else 
            {
                MigrateWunderlist1Data();
            }

            StoreUser(user, facebookConnected);
            StoreSettings(user);

            // The sync is issued last, after the user ID, token and settings are stored. That way
            // it runs with the new account's credentials.
            _dataContext.Store.SetUserID(user.ID);

            // Start syncing
            _syncService.Issue(new InitialSync());

            return new LoginResult {Email = user.Email, Name = user.Name};
        }

        void MigrateOfflineData()
        {
            // When the user declines, the trial lists and tasks are removed rather than uploaded
            // to the new account.
            if (!_askForMigration.MigrateOfflineDataLogin())
            {
                _workspaceCleaner.RemoveListsAndTasks();
            }
        }

        private void MigrateWunderlist1Data()
        {
            if (_migration.HasOfflineData() && _askForMigration.MigrateFromWunderlist1())
            {
                _migration.MigrateData();
            }
        }

        void StoreUser(LoginResponse user, bool facebookConnected)
        {
            User.RemoteID = user.ID;
            User.AuthToken = user.Token;
            User.Unregistered = false;
            User.FacebookConnected = facebookConnected;
            _userHandler.Store(user);
        }
        
        void StoreSettings(LoginResponse user)
        {
            // The locale is the two-letter code of the current UI culture, for example "de" for a
            // German interface.
            _userSettings.AccountLocale = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            _settingsHandler.Store(user.Settings);
        }

        /// <summary>
        /// Only a registered user with a known remote ID counts as different. For example, a stored
        /// ID "42" and a response ID "57" cause a wipe. A trial user, or a user with an empty ID,
        /// keeps the data.
        /// </summary>
        bool IsDifferentUser(LoginResponse user)
        {
            return !User.Unregistered && !string.IsNullOrEmpty(User.RemoteID) && !string.Equals(user.ID, User.RemoteID);
        }

        public void LogoutAndWipe()
        {
            Wipe();
        }

        /// <summary>
        /// Does not remove data from the local storage
        /// </summary>
        public void LogoutAndKeepData()
        {
            // RemoteID is left unchanged. A later login by another account therefore still counts
            // as a different user in IsDifferentUser, and this data is wiped then.
            User.Email = string.Empty;
            User.AuthToken = string.Empty;
            User.Unregistered = false;
            User.Journal.Changes.Clear();
        }

        public void TryWunderlist()
        {
            // Only the data of a registered account is wiped. A user who is already on a trial
            // keeps the existing trial data.
            if (!User.Unregistered)
            {
                Wipe();
            }

            User.Reset();
            User.Unregistered = true;

            // Migration runs before prepopulation, so the starter content is added next to any
            // migrated data.
            _migration.MigrateData();
            _prepopulator.PopulateWorkspace();
        }

        void Wipe()
        {
            _dataContext.Reset();
            _storage.Wipe();
            // Reading Value creates the blob cache on first use, so a wipe can be the point where
            // the cache is created.
            _cache.Value.InvalidateAll();
        }
    }
}
