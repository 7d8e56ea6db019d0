/*
 * Defines subscribing to the newsletter and checking whether a subscription exists.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface INewsletterSubscriptionService
    {
        Task SubscribeToNewsletterAsync();
        Task<bool> HasNewsletterSubscriptionAsync();
    }
}
