/*
 * Registers a new account on the server and switches local state over to that user. Signup chooses
 * the path on the calling thread. If the current user is unregistered, local offline data exists,
 * and the user is asked whether to keep it; declining marks it for removal. If the user is
 * registered, the data context and storage are wiped right away and the workspace is flagged for
 * migration and prepopulation. The background step then calls the server, applies the optional
 * reset, stores the credentials, settings and store user ID, and finally migrates and prepopulates
 * when flagged.
 */
using System.Globalization;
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
    public sealed class SignupService : ISignupService
    {
        private readonly IDataContext _dataContext;
        private readonly IStorageProvider _storage;
        private readonly IPrepopulator _prepopulator;

        private readonly User _user;
        private readonly UserSettings _userSettings;
        private readonly UserResponseHandler _userHandler;
        private readonly IUpdates<UserSettings> _settingsUpdates;
        private readonly IWunderlist1Migration _migration;
        private readonly IAskForMigration _askForMigration;
        private readonly WorkspaceCleaner _workspaceCleaner;

        private readonly IClient _client;

        public SignupService(IRestClientProvider provider, IDataContext dataContext, IStorageProvider storage, IPrepopulator prepopulator, ISettingsProvider settings, 
            UserResponseHandler userHandler, IUpdates<UserSettings> settingsUpdates, IWunderlist1Migration migration, IAskForMigration askForMigration,
            WorkspaceCleaner workspaceCleaner)
        {
            _dataContext = dataContext;
            _storage = storage;
            _prepopulator = prepopulator;

            _user = settings.User;
            _userSettings = settings.UserSettings;
            _userHandler = userHandler;
            _settingsUpdates = settingsUpdates;
            _migration = migration;
            _askForMigration = askForMigration;
            _workspaceCleaner = workspaceCleaner;

            _client = provider.WunderClient;
        }

        public Task Signup(string username, string email, string password, bool facebookConnected)
        {
            // populate and hasLocalData are always opposites. For example, Unregistered=true and a
            // declined migration gives reset=true and populate=false. Unregistered=false gives an
            // immediate wipe with populate=true.
            var populate = !_user.Unregistered;
            var reset = false;

            var hasLocalData = _user.Unregistered;
            
            if (hasLocalData)
            {
                // Local data exists
                if (!_askForMigration.MigrateOfflineDataSignup())
                {
                    // Mantain local data? Yes or No...
                    reset = true;
                }
            }
            else
            {
                // App was signed-out and we have remaining data
                Wipe();
            }

            // LogErrors returns this same task, so callers still see any fault after it has been
            // logged.
            return
                Task.Factory.StartNew(() => DoSignupAndLogin(username, email, password, facebookConnected, reset, populate))
                                  .LogErrors();
        }

        public bool IsValidPassword(string password)
        {
            // The password must be non-blank and at least 5 characters; "abcd" fails and "abcde"
            // passes.
            return !(string.IsNullOrWhiteSpace(password) || password.Length < 5);
        }

        private void DoSignupAndLogin(string username, string email, string password, bool facebookConnected,
            bool reset, bool populate)
        {
            try
            {
                var response = _client.Signup(new Account { Email = email, Password = password, Name = username });


                // The reset runs only after the server signup has succeeded, so a failed signup
                // leaves local lists and tasks untouched.
                if (reset)
                {
                    _workspaceCleaner.RemoveListsAndTasks();
                }

                StoreUser(response, facebookConnected);
                StoreSettings();

                // The store takes the server-assigned user ID only after the user and settings
                // have been saved.
                _dataContext.Store.SetUserID(response.ID);

                if (populate)
                {
                    // Migration runs before prepopulation.
                    _migration.MigrateData();
                    _prepopulator.PopulateWorkspace();
                }
            }
            catch (WunderApiException e)
            {
                e.WrapAndThrowApiExceptions();
                throw;
            }
        }

        private void StoreUser(UserResponse user, bool facebookConnected)
        {
            _user.RemoteID = user.ID;
            _user.AuthToken = user.Token;
            // Clearing Unregistered means a later Signup call takes the wipe path.
            _user.Unregistered = false;
            _user.FacebookConnected = facebookConnected;

            _userHandler.Store(user);
        }

        private void StoreSettings()
        {
            // Uses the UI culture's two-letter code, such as "en" for en-US.
            _userSettings.AccountLocale = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            _settingsUpdates.Update(_userSettings);
        }

        private void Wipe()
        {
            _dataContext.Reset();
            _storage.Wipe();
        }
    }
}
