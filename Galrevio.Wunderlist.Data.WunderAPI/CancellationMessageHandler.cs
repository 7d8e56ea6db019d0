/*
 * A delegating handler that links each request's own token with the CancellationToken property, so
 * cancelling either one stops the send.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// Cancels every request it passes on when CancellationToken is cancelled.
    /// </summary>
    public class CancellationMessageHandler : DelegatingHandler
    {
        public CancellationMessageHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        public CancellationToken CancellationToken { get; set; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            CancellationTokenSource linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, CancellationToken);
            // The linked source is disposed once the send ends, whatever the outcome. Unwrap gives
            // the caller the inner task, so its result, fault or cancellation passes through
            // unchanged.
            return base.SendAsync(request, linked.Token).ContinueWith(t =>
            {
                linked.Dispose();
                return t;
            }, TaskScheduler.Default).Unwrap();
        }
    }
}
