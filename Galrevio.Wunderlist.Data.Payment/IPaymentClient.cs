/*
 * Payment operations: get a checkout address for a product, list products by currency, and cancel
 * the subscription.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Data.Payment.Dto;

namespace Galrevio.Wunderlist.Data.Payment
{
    public interface IPaymentClient
    {
        string GetPaymentUri(Product product, string currency);

        IEnumerable<Product> GetProducts(string currency);

        void CancelSubscription();
    }
}
