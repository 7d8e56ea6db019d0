/*
 * Requests a password-reset email through the API client on a background task. A 404 response
 * becomes a BusinessException saying the account doesn't exist, and other API errors are passed to
 * ExceptionHandler for wrapping.
 */
using System.Net;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class ForgotPasswordService : IForgotPasswordService
    {
        private readonly IClient _client;

        public ForgotPasswordService(IRestClientProvider provider)
        {
            _client = provider.WunderClient;
        }

        public Task RequestForgotPasswordEmail(string email)
        {
            return Task.Factory.StartNew(() => ForgotPassword(email))
                       .LogErrors();
        }

        private void ForgotPassword(string email)
        {
            try
            {
                _client.ForgotPassword(email);
            }
            catch (WunderApiException ex)
            {
                // The order matters. The not-found check runs first, so a 404 becomes the account
                // error before the general wrapping is tried. If neither call throws, the original
                // exception is rethrown.
                HandleNotFoundException(ex);
                ExceptionHandler.WrapAndThrowApiExceptions(ex);
                throw;
            }
        }

        private void HandleNotFoundException(WunderApiException ex)
        {
            // Only an HttpStatusCodeException with status NotFound throws here; any other API
            // exception returns without throwing.
            if(ex is HttpStatusCodeException && (ex as HttpStatusCodeException).Status == HttpStatusCode.NotFound)
                throw new BusinessException(() => Translations.api_error_account_doesnt_exist, ex);
        }
    }
}
