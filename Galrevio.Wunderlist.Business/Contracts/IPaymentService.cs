/*
 * Defines fetching priced products for a currency, subscribing, and cancelling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IPaymentService
    {
        Task<Dictionary<SubscriptionDuration, Product>> GetProductsAsync(string currency);
        Task SubscribeAsync(Product product, string currency);
        Task CancelSubscriptionAsync();
    }

    /// <summary>
    /// Monthly and Yearly are aliases of Month and Year with equal values, so as dictionary keys
    /// they are the same key.
    /// </summary>
    public enum SubscriptionDuration
    {
        Month,
        Year,
        Monthly = Month,
        Yearly = Year
    }
}
