/*
 * Subscribes the user to the newsletter and checks whether a subscription exists, both through the
 * API client on background tasks. Subscription errors go through the shared API exception handler,
 * and the returned task logs them. The check swallows every exception and reports false.
 */
using System;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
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
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // A failure inside the client call yields false.
                    return _client.HasNewsletterSubscription();
                }
                catch (Exception)
                {
                    // A false result cannot tell "not subscribed" apart from a failed request.
                    return false;
                }
            });
        }

        void TrySubscribeNewsletter()
        {
            try
            {
                _client.SubscribeNewsletter();
            }
            catch (WunderApiException exception)
            {
                // The original exception is rethrown only when the handler returns without
                // throwing its own.
                ExceptionHandler.WrapAndThrowApiExceptions(exception);
                throw;
            }
        }
    }
}
