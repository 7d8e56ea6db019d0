using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// User is read from settings once, in the constructor.
    /// </summary>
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
        /// A facebook service marks the user as connected to Facebook.
        /// </summary>
        public void Store(IEnumerable<ServiceResponse> services)
        {
            foreach (ServiceResponse service in services)
            {
                if (service.ProviderType == "facebook" && !_user.FacebookConnected)
                {
                    _user.FacebookConnected = true;
                    _updates.Update(_user);
                }
            }
        }
    }
}
