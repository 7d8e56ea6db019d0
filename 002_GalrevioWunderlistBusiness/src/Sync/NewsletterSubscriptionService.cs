using System;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Subscribes the user to the newsletter and queries the subscription through the API client on
    /// background tasks.
    /// </summary>
    public class NewsletterSubscriptionService : INewsletterSubscriptionService
    {
        readonly IClient _client;

        public NewsletterSubscriptionService(IRestClientProvider provider)
        {
            _client = provider.WunderClient;
        }

        public Task SubscribeToNewsletterAsync()
        {
            return SyncExtensions.LogErrors(
            Task.Factory.StartNew(TrySubscribeNewsletter));
        }

        public Task<bool> HasNewsletterSubscriptionAsync()
        {
            try
            {
                // The catch only covers starting the task; a failure inside the client call faults
                // the returned task instead of yielding false.
                return Task.Factory.StartNew(() => _client.HasNewsletterSubscription());
            }
            catch (Exception)
            {
                return TaskEx.FromResult(false);
            }
        }

        void TrySubscribeNewsletter()
        {
            try
            {
                _client.SubscribeNewsletter();
            }
            catch (WunderApiException exception)
            {
                ExceptionHandler.WrapAndThrowApiExceptions(exception);
                // Rethrows the original exception if the wrapper did not throw; LogErrors then
                // logs the failure.
                throw;
            }
        }
    }
}
