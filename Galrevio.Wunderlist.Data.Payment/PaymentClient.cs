/*
 * Talks to a payment server whose base address is taken from the environment at construction,
 * building each endpoint with UriBuilder by setting the path on that base. Every request runs the
 * same checks in order: the shared response validation, then a status check that throws with the
 * body text. Getting a payment address takes two steps: post a subscription body, read a uuid from
 * the JSON reply, and turn that uuid into a server path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using Galrevio.Wunderlist.Data.Payment.Dto;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Data.Payment
{
    public class PaymentClient : IPaymentClient
    {
        private readonly IHttpClient _httpClient;

        /// <summary>
        /// Base address for every endpoint, read once in the constructor and never changed
        /// afterwards.
        /// </summary>
        private readonly string _serverAddress;

        public PaymentClient(IHttpClient httpClient, IWunderEnvironment environment)
        {
            _httpClient = httpClient;
            _serverAddress = environment.PaymentServer;
        }

        /// <summary>
        /// Setting Path replaces any path already in the server address rather than appending to
        /// it.
        /// </summary>
        private string GenerateUri
        {
            get
            {
                UriBuilder uriBuilder = new UriBuilder(_serverAddress)
                {
                    Path = "/adyen/generate_url"
                };

                return uriBuilder.Uri.ToString();
            }
        }

        /// <summary>
        /// For currency "EUR" the result has path /products/adyen and query currency=EUR, with the
        /// currency concatenated exactly as given.
        /// </summary>
        private string CreateProductsUri(string currency)
        {
            UriBuilder uriBuilder = new UriBuilder(_serverAddress)
            {
                Path = "/products/adyen",
                Query = "currency=" + currency
            };

            return uriBuilder.Uri.ToString();
        }

        private string CancellationUri
        {
            get
            {
                UriBuilder uriBuilder = new UriBuilder(_serverAddress)
                {
                    Path = "/adyen/cancel"
                };

                return uriBuilder.Uri.ToString();
            }
        }

        #region Public Methods

        /// <summary>
        /// Wraps the product and currency into a JSON body, then hands off to the private overload
        /// that posts it.
        /// </summary>
        public string GetPaymentUri(Product product, string currency)
        {
            return GetPaymentUri(CreateContent(product, currency));
        }

        public void CancelSubscription()
        {
            // Cancellation sends a PUT with an empty body, and the reply body is only read if the
            // status check fails.
            HttpResponseMessage response = _httpClient.Put(CancellationUri, new StringContent(""));
            ClientExtensions.EnsureValidResponse(response);
            EnsureSuccess(response);
        }

        public IEnumerable<Product> GetProducts(string currency)
        {
            HttpResponseMessage response = _httpClient.Get(CreateProductsUri(currency));
            ClientExtensions.EnsureValidResponse(response);
            EnsureSuccess(response);
            // ToList enumerates the parsed products now, so callers receive a finished list rather
            // than a deferred sequence.
            return JsonConvert<Product>.CreateArray(response).ToList();
        }

        #endregion

        #region Private Methods

        private string GetPaymentUri(HttpContent content)
        {
            HttpResponseMessage response = _httpClient.Post(GenerateUri, content);
            ClientExtensions.EnsureValidResponse(response);
            EnsureSuccess(response);
            // The reply must be a JSON object with a "uuid" key, because the indexer throws
            // KeyNotFoundException if the key is missing.
            Dictionary<string, string> dict = JsonConvert<Dictionary<string, string>>.Create(response);
            // For uuid "abc" the result is the server base with path /adyen/abc.
            return CreatePaymentUri(_serverAddress, dict["uuid"]);
        }

        /// <summary>
        /// Runs after the shared validation. A non-success status throws HttpStatusCodeException
        /// carrying the status code and the response body, which is read by blocking on the async
        /// read.
        /// </summary>
        private static void EnsureSuccess(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpStatusCodeException(response.StatusCode, response.Content.ReadAsStringAsync().Result);
            }
        }

        #endregion

        #region Static Method

        private static HttpContent CreateContent(Product product, string currency)
        {
            // Locale comes from the current culture at call time, for example en-US, while
            // Platform is always the fixed value WindowsDesktop.
            Subscription subscription = new Subscription
            {
                Locale = CultureInfo.CurrentCulture.ToString(),
                Product = product.ProductId,
                Currency = currency,
                Platform = "WindowsDesktop"
            };

            return JsonConvert<Subscription>.Create(subscription);
        }

        private static string CreatePaymentUri(string serverAddress, string uuid)
        {
            UriBuilder uriBuilder = new UriBuilder(serverAddress)
            {
                Path = string.Format("/adyen/{0}", uuid)
            };

            return uriBuilder.Uri.ToString();
        }

        #endregion
    }
}
