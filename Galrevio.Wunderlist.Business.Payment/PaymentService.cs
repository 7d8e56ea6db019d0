/*
 * Fetches subscription products from the payment client, starts a purchase by opening the payment
 * page with the system's registered handler, and then polls the account API until the user shows
 * up as pro or a time window closes. The public async methods only run the synchronous private
 * ones on a task. Subscribe hands off to PeriodicallyCheckForConfirmation, which sets the shared
 * deadline _checkUntil and the shared _intervalTimer. OnTriggerElapsed reads both on each tick and
 * either re-arms the timer or disposes it, and Dispose stops any polling still running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.Payment;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Payment
{
    public class PaymentService : IPaymentService, IDisposable
    {
        private const int CheckIntervalSeconds = 30;
        /// <summary>
        /// With a 30-second gap inside a 360-second window, polling makes roughly a dozen checks
        /// after the first one before giving up.
        /// </summary>
        private const int CheckDurationSeconds = 360;

        private readonly IPaymentClient _wunderPay;
        private readonly UserResponseHandler _userResponseHandler;
        private readonly IClient _wunderApi;

        private Timer _intervalTimer;
        private DateTime _checkUntil;

        public PaymentService(IPaymentClient wunderPay, IRestClientProvider restClientProvider, UserResponseHandler userResponseHandler)
        {
            _wunderPay = wunderPay;
            _userResponseHandler = userResponseHandler;
            _wunderApi = restClientProvider.WunderClient;
        }

        public Task<Dictionary<SubscriptionDuration, Product>> GetProductsAsync(string currency)
        {
            return Task.Factory.StartNew(() => GetProducts(currency));
        }

        public Task SubscribeAsync(Product product, string currency)
        {
            return Task.Factory.StartNew(() => Subscribe(product, currency));
        }

        public Task CancelSubscriptionAsync()
        {
            return Task.Factory.StartNew(CancelSubscription);
        }

        private Dictionary<SubscriptionDuration, Product> GetProducts(string currency)
        {
            try
            {
                List<Product> products = _wunderPay
                    .GetProducts(currency)
                    .Where(p => p.Memberships == 1)
                    .Select(FromDto)
                    .ToList();

                // Only single-membership products reach this point, and each entry is picked by a
                // case-insensitive name match; First throws InvalidOperationException if either
                // name is missing, and that exception is not caught below.
                return new Dictionary<SubscriptionDuration, Product>
                    {
                        { SubscriptionDuration.Monthly, products.First(p => p.Name.Contains("Monthly", StringComparison.OrdinalIgnoreCase)) },
                        { SubscriptionDuration.Yearly,  products.First(p => p.Name.Contains("Yearly", StringComparison.OrdinalIgnoreCase)) }
                    };
            }
            catch (WunderApiException exception)
            {
                // Lets the shared handler convert the API failure; if it returns instead of
                // throwing, the original exception is rethrown unchanged.
                ExceptionHandler.WrapAndThrowApiExceptions(exception);
                throw;
            }
        }

        private void Subscribe(Product product, string currency)
        {
            string paymentUri = _wunderPay.GetPaymentUri(ToDto(product), currency);
            // UseShellExecute makes the OS open the URI with its registered handler, usually the
            // browser, instead of starting it as an executable.
            Process.Start(new ProcessStartInfo(paymentUri) { UseShellExecute = true });

            // The purchase completes outside this process, so the only signal here is the account
            // state polled afterwards.
            PeriodicallyCheckForConfirmation();
        }

        private void CancelSubscription()
        {
            _wunderPay.CancelSubscription();
        }

        private void PeriodicallyCheckForConfirmation()
        {
            // The deadline is local wall-clock time, and OnTriggerElapsed compares against it
            // after every check.
            _checkUntil = DateTime.Now.AddSeconds(CheckDurationSeconds);

            // No Interval is set, so the first tick uses the timer's 100 ms default. AutoReset
            // false makes each tick one-shot, so the handler decides whether to re-arm.
            _intervalTimer = new Timer
            {
                Enabled = true,
                AutoReset = false
            };

            _intervalTimer.Elapsed += OnTriggerElapsed;
        }

        private void OnTriggerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stays false if the fetch throws, so the finally block falls back to the deadline
            // test alone.
            bool proFromWeb = false;
            try
            {
                // Block re-trigger while checking
                _intervalTimer.Enabled = false;

                UserResponse user = FetchUserUpdates();
                if (IsPro(user))
                {
                    _userResponseHandler.Store(user);
                    proFromWeb = true;
                }
            }
            finally
            {
                // Runs even when the fetch fails, so a transient error still leads to a retry
                // until the deadline. For example, a tick at 350 s without pro status re-arms for
                // 30 s, and the tick at about 380 s still checks once, then disposes the timer
                // whatever the result.
                if (proFromWeb || DateTime.Now > _checkUntil)
                {
                    DisposeTimer();
                }
                else
                {
                    _intervalTimer.Interval = TimeSpan.FromSeconds(CheckIntervalSeconds).TotalMilliseconds;
                    _intervalTimer.Enabled = true;
                }
            }
        }

        private static bool IsPro(UserResponse user)
        {
            // A product with no expiry date counts as an active subscription; an absent or expired
            // product does not.
            return user.Product != null && !user.Product.ExpiredAt.HasValue;
        }

        private UserResponse FetchUserUpdates()
        {
            // The batch holds one get-me operation; the response is turned into an update and only
            // its user item is returned.
            var operation = new Batch(new GetMeBatchOperation());
            BatchResponse response = _wunderApi.Batch(operation);
            Update update = UpdateCreator.CreateUpdate(response, operation);
            return update.User.Item;
        }

        private static Product FromDto(Data.Payment.Dto.Product product)
        {
            if (product == null)
            {
                return null;
            }

            return new Product
            {
                Name = product.Name,
                Package = product.Package,
                ProductId = product.ProductId,
                Value = product.Value
            };
        }

        private static Data.Payment.Dto.Product ToDto(Product product)
        {
            return new Data.Payment.Dto.Product
            {
                Name = product.Name,
                Package = product.Package,
                ProductId = product.ProductId,
                Value = product.Value
            };
        }

        private void DisposeTimer()
        {
            if (_intervalTimer != null)
            {
                _intervalTimer.Dispose();
            }

            _intervalTimer = null;
        }

        public void Dispose()
        {
            // Stops polling if a confirmation check is still scheduled.
            DisposeTimer();
        }
    }
}
