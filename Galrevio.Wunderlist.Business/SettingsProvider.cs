/*
 * Exposes the window, user, and sync settings and the user object held in the data context's
 * store. Each property goes through to the store on every access, so it returns whatever the store
 * holds at that moment.
 */
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;

namespace Galrevio.Wunderlist.Business
{
    public class SettingsProvider : ISettingsProvider
    {
        private readonly IDataContext _dataContext;

        public SettingsProvider(IDataContext dataContext)
        {
            _dataContext = dataContext;
        }

        public WindowLocations WindowLocations
        {
            get { return _dataContext.Store.WindowLocations; }
        }

        public UserSettings UserSettings
        {
            get { return _dataContext.Store.UserSettings; }
        }

        public SyncSettings SyncSettings
        {
            get { return _dataContext.Store.SyncSettings; }
        }

        public User User
        {
            get { return _dataContext.Store.User; }
        }
    }
}
