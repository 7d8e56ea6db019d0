/*
 * Tracks whether the server answers an HTTP ping and publishes each change to subscribers. The
 * state starts as unknown and is first checked at construction. It is checked again whenever the
 * machine's network addresses change, and on each read while it is unknown or false. A lock keeps
 * at most one ping running at a time, and callers share it. A read does not wait for the ping, so
 * it returns the cached value.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Data.WunderAPI;
using System.Net.Http;
using System.Reactive.Subjects;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class NetworkStatus : INetworkStatus, IDisposable
    {
        readonly object _sync;
        readonly string _hostAddress;
        readonly Subject<bool> _availability;
        /// <summary>
        /// Null means no ping has answered yet. Readers see it as unavailable.
        /// </summary>
        bool? _isAvailable;
        Task _task;

        public NetworkStatus(IWunderEnvironment environment) : this(ExtractHostAddress(environment.WunderServer))
        {
            DetermineAvailabilityAsync();
        }

        NetworkStatus(string hostAddress)
        {
            _hostAddress = hostAddress;
            _availability = new Subject<bool>();
            _sync = new object();
            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
        }

        /// <summary>
        /// A true value is returned without a new ping. Only an unknown or false value starts a
        /// background check.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                if (_isAvailable == null || !_isAvailable.Value)
                {
                    DetermineAvailabilityAsync();
                }

                return _isAvailable ?? false;
            }
            set
            {
                // Only real changes go to subscribers. Setting false twice notifies once.
                if (value == _isAvailable) return;

                _isAvailable = value;
                _availability.OnNext(value);
            }
        }

        public async Task<bool> IsAvailableAsync()
        {
            if (_isAvailable == null || !_isAvailable.Value)
            {
                await DetermineAvailabilityAsync();
            }
            return _isAvailable ?? false;
        }

        public IObservable<bool> Availability
        {
            get { return _availability; }
        }

        /// <summary>
        /// Callers that arrive while a ping is running get the same task instead of starting a
        /// second request.
        /// </summary>
        private Task DetermineAvailabilityAsync()
        {
            lock (_sync)
            {
                if (_task == null || IsFinished(_task))
                {
                    // The stored task completes once the ping has answered and the value is
                    // updated.
                    _task = Task.Factory.StartNew(DetermineAvailability).Unwrap();
                }
                return _task;
            }
        }

        private static bool IsFinished(Task task)
        {
            return task.IsCompleted || task.IsCanceled || task.IsFaulted;
        }

        /// <summary>
        /// A scheme is added when missing so that Uri can parse the address. The authority keeps
        /// any non-default port: "server.local:8080/v1" becomes "server.local:8080".
        /// </summary>
        private static string ExtractHostAddress(string address)
        {
            if (!address.Contains("://"))
                address = "http://" + address;
            return new Uri(address).Authority;
        }

        void OnNetworkAddressChanged(object sender, EventArgs args)
        {
            DetermineAvailabilityAsync();
        }

        /// <summary>
        /// The first answer always differs from the unknown null state. So even a failed first ping
        /// publishes false and is logged.
        /// </summary>
        async Task DetermineAvailability()
        {
            var isAvailable = await PingAsync(_hostAddress);
            if (isAvailable != _isAvailable)
            {
                if (isAvailable)
                    Log.Info("Wunderlist server is available.");
                else Log.Warning("Wunderlist server is not available!");
                
                IsAvailable = isAvailable;
            }
        }

        static async Task<bool> PingAsync(string hostAddress)
        {
            // A ping that hangs counts as unavailable after 30 seconds, because the timeout ends
            // in the catch below.
            var client = new HttpClient {Timeout = 30.Seconds()};
            try
            {
                // The ping always uses plain http, on the port the configured server address
                // names (else the default one), whatever scheme it had.
                var response = await client.GetAsync("http://" + hostAddress + "/api/ping");
                return response.StatusCode.Success();
            }
            catch (Exception e)
            {
                Log.Error("WebRequest.GetResponse() has thrown");
                Log.Error(e);
                return false;
            }
        }

        /// <summary>
        /// The handler is on a static event, so without this unsubscription the instance stays
        /// alive and keeps pinging on address changes.
        /// </summary>
        public void Dispose()
        {
            NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
        }
    }
}
