/*
 * Keeps the user's Facebook-connected flag in line with the service list returned by the server,
 * and publishes a user update only when the flag changes.
 */
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class ServiceResponseHandler
    {
        private readonly IUpdates<User> _updates;
        private readonly User _user;

        public ServiceResponseHandler(IUpdates<User> updates, ISettingsProvider settings)
        {
            _updates = updates;
            _user = settings.User;
        }

        /// <summary>
        /// The user is connected to Facebook while the services hold a facebook service.
        /// </summary>
        public void Store(IEnumerable<ServiceResponse> services)
        {
            // The provider name is compared by exact, case-sensitive match, and an empty list
            // means disconnected.
            bool connected = services.Any(service => service.ProviderType == "facebook");
            // Skipping unchanged values means subscribers receive a user update only on a real
            // change.
            if (connected != _user.FacebookConnected)
            {
                _user.FacebookConnected = connected;
                _updates.Update(_user);
            }
        }
    }
}
