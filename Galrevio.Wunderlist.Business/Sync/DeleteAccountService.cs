/*
 * Deletes the user's account on a background task, turning client API errors into business
 * exceptions.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class DeleteAccountService : IDeleteAccountService
    {
        private readonly IClient _client;

        public DeleteAccountService(IRestClientProvider client)
        {
            _client = client.WunderClient;
        }

        public Task DeleteAccountAsync(string password)
        {
            return Task.Factory.StartNew(() => DeleteAccount(password)).LogErrors();
        }

        private void DeleteAccount(string password)
        {
            try
            {
                _client.DeleteAccount(password);
            }
            catch (WunderApiException ex)
            {
                // WrapAndThrowApiExceptions throws on every path, so the task faults with
                // BusinessException or UnauthorizedException. Other exception types pass through
                // unchanged.
                ExceptionHandler.WrapAndThrowApiExceptions(ex);
                throw;
            }
        }
    }
}
