/*
 * Base class for sync services bound to one User.
 */
using System.Reactive.Linq;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Common.Localization;
using System.Reactive.Disposables;

namespace Galrevio.Wunderlist.Business.Sync
{
    public abstract class OnlineService
    {
        readonly User _user;

        protected OnlineService(User user) 
        {
          _user = user;
        }

        public bool Unregistered
        {
            // A null or empty AuthToken counts as unregistered; it is read on every access, so
            // token changes on the user show up.
            get { return string.IsNullOrEmpty(_user.AuthToken); }
        }
    }
}
