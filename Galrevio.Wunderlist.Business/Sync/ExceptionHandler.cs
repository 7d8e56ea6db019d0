/*
 * Reacts to sync failures and turns client API exceptions into business exceptions. A 401 or 403
 * status logs the user out by clearing the auth token and persisting the user. A timeout or a 500
 * status marks the network unavailable; this class only ever sets that flag to false.
 */
using System;
using System.Net;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class ExceptionHandler : IExceptionHandler
    {
        private readonly IUpdates<User> _userUpdates;
        private readonly User _user;
        private readonly INetworkStatus _networkStatus;

        public ExceptionHandler(ISettingsProvider provider, IUpdates<User> userUpdates, INetworkStatus networkStatus)
        {
            _userUpdates = userUpdates;
            _user = provider.User;
            _networkStatus = networkStatus;
        }

        public void LogOutIfUnauthorized(Exception ex)
        {
            if (IsUnauthorizedOrForbidden(ex))
            {
                // An empty token is what Quota treats as unregistered. Unregistered is set to
                // false at the same time.
                _user.AuthToken = string.Empty;
                _user.Unregistered = false;
                _userUpdates.Update(_user);
            }
        }

        public void UpdateNetworkStatus(Exception ex)
        {
            if (ex is Galrevio.Wunderlist.Data.WunderAPI.TimeoutException || IsInternalServerError(ex))
            {
                _networkStatus.IsAvailable = false;
            }
        }

        /// <summary>
        /// Never returns, because every path throws. The checks run in order, so ApiErrorException,
        /// TransportException and MimeTypeException take precedence over the status test. A 401 or
        /// 403 becomes UnauthorizedException only when none of those matched, and anything else
        /// becomes BusinessException with the original message.
        /// </summary>
        public static void WrapAndThrowApiExceptions(WunderApiException ex)
        {
            if (ex is ApiErrorException)
            {
                throw new BusinessException(() => ex.Message, ex);
            }

            if (ex is TransportException)
            {
                throw new BusinessException(() => Translations.api_error_connection_error, ex);
            }

            if (ex is MimeTypeException)
            {
                throw new BusinessException(() => Translations.api_error_unknown, ex);
            }

            if (IsUnauthorizedOrForbidden(ex))
            {
                throw new UnauthorizedException(() => ex.Message, ex);
            }

            throw new BusinessException(() => ex.Message, ex);
        }
		
		private static bool IsUnauthorizedOrForbidden(Exception ex)
        {
            return (ex is HttpStatusCodeException) && ((ex as HttpStatusCodeException).IsUnauthorizedOrForbidden());
        }

        private bool IsInternalServerError(Exception ex)
        {
            return (ex is HttpStatusCodeException) && ((ex as HttpStatusCodeException).Status == HttpStatusCode.InternalServerError);
        }
    }
}
