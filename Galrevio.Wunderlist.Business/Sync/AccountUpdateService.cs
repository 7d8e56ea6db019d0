/*
 * Changes the signed-in user's email or password on the server in a background task. The server's
 * response is then written to the local user and pushed through the user update feed. Sync is
 * switched off during each server call and switched back on whether the call succeeds or throws.
 * API errors are rethrown as BusinessException, which reaches the caller as a faulted task.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class AccountUpdateService : IAccountUpdateService
    {
        private readonly IUpdates<User> _userUpdates;
        private readonly IUsers _client;
        private readonly User _user;
        private readonly ISignupService _signup;
        private readonly ISyncTrigger _syncTrigger;

        public AccountUpdateService(IRestClientProvider client, ISettingsProvider settings, IUpdates<User> userUpdates, ISignupService signup, ISyncTrigger syncTrigger)
        {
            _client = client.WunderClient;
            _user = settings.User;
            _userUpdates = userUpdates;
            _signup = signup;
            _syncTrigger = syncTrigger;
        }

        public Task UpdateEmail(string password, string newEmail)
        {
            return Task.Factory.StartNew(() => DoUpdateEmail(password, newEmail));
        }

        public Task UpdatePassword(string oldPassword, string newPassword)
        {
            return Task.Factory.StartNew(() => DoUpdatePassword(oldPassword, newPassword));
        }

        /// <summary>
        /// Delegates to the signup service, so the same password rules apply here as at signup.
        /// </summary>
        public bool IsValidPassword(string password)
        {
            return _signup.IsValidPassword(password);
        }

        private void DoUpdateEmail(string password, string newEmail)
        {
            UserResponse response;

            // Sync stays off only for the server call, and the finally block turns it back on even
            // when the call throws.
            _syncTrigger.Active = false;

            try
            {
                response = _client.UpdateEmail(newEmail, password);
            }
            catch (WunderApiException exception)
            {
                throw new BusinessException(() => exception.Message, exception);
            }
            finally
            {
                _syncTrigger.Active = true;
            }

            // This line is reached only after a successful call, and the email stored is the one
            // the server returned.
            _user.Email = response.Email;
            _userUpdates.Update(_user);
        }

        private void DoUpdatePassword(string oldPassword, string newPassword)
        {
            UserResponse response;

            _syncTrigger.Active = false;

            try
            {
                response = _client.UpdatePassword(oldPassword, newPassword);
            }
            catch (WunderApiException exception)
            {
                throw new BusinessException(() => exception.Message, exception);
            }
            finally
            {
                _syncTrigger.Active = true;
            }

            // A password change returns a new token, which replaces the stored one. Later requests
            // that read the user's AuthToken then use the new token.
            _user.AuthToken = response.Token;

            _userUpdates.Update(_user);
        }
    }
}
