/*
 * Queues sync requests and issues them one at a time through the scheduler, only while the network
 * is available. A processing attempt is triggered by each enqueue, by each scheduler completion
 * and whenever the network becomes available. Requests wait in the queue while offline or while
 * the scheduler is busy. Dispose drops the availability subscription and any pending requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class SyncWorker : ISyncWorker
    {
        private readonly SyncRequestIssuer _requestIssuer;
        private readonly ISyncScheduler _scheduler;
        private readonly INetworkStatus _network;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private readonly Queue<ISyncRequest> _requests = new Queue<ISyncRequest>();
        private readonly object _processing = new object();

        public SyncWorker(SyncRequestIssuer requestIssuer, ISyncScheduler scheduler, INetworkStatus network)
        {
            _requestIssuer = requestIssuer;

            _scheduler = scheduler;
            // Each completion pulls the next queued request, which drains the queue one request
            // after another.
            _scheduler.Completed += (sender, args) => ProcessNextRequest();

            _network = network;
            _subscriptions.Add(_network.Availability.Subscribe(OnAvailabilityChanged));
        }

        public IObservable<string> ClientStatus
        {
            get { return _requestIssuer.ClientStatus; }
        }

        public void Process(ISyncRequest request)
        {
            EnqueueRequest(request);
        }

        public void EnqueueRequest(ISyncRequest request)
        {
            lock (((ICollection)_requests).SyncRoot)
            {
                _requests.Enqueue(request);
            }

            ProcessNextRequest();
        }

        private void OnAvailabilityChanged(bool available)
        {
            if (available)
            {
                ProcessNextRequest();
            }
        }

        private void ProcessNextRequest()
        {
            // Count is read outside the queue lock only as a quick exit; DequeueRequest checks
            // again under the lock and returns null if the queue is empty.
            if (_requests.Count == 0 || !_network.IsAvailable)
            {
                return;
            }

            // The busy check and the start happen under one lock, so two threads never both start
            // a request.
            lock (_processing) ProcessRequest();
        }

        private void ProcessRequest()
        {
            // A busy scheduler leaves the request queued, and its Completed event retries later.
            if (_scheduler.IsBusy)
            {
                return;
            }

            var request = DequeueRequest();

            if (request == null)
            {
                return;
            }

            // With a scheduler that runs synchronously and raises Completed inline,
            // ProcessNextRequest re-enters on the same thread; Monitor locks are reentrant, so the
            // next request is issued recursively instead of deadlocking.
            _scheduler.Invoke(() => _requestIssuer.Issue(request));
        }

        private ISyncRequest DequeueRequest()
        {
            lock (((ICollection)_requests).SyncRoot)
            {
                return _requests.Count > 0 ? _requests.Dequeue() : null;
            }
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _subscriptions.Clear();

            _requests.Clear();
        }
    }
}
