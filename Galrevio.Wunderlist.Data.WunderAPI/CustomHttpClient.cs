/*
 * Funnels every GET, PUT, POST and DELETE, whether blocking or async and with or without a token,
 * into SendAsync over one HttpClient. SendAsync reads AuthToken and Timeout as each request
 * starts, so changing them affects only later requests. It bounds the request with its own
 * cancellation source and maps known failures to the API's exceptions. FileDownloader also uses
 * WrapAndThrowKnownExceptions.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// IHttpClient over System.Net.Http. Every request carries the AuthToken as a bearer token and
    /// ends after Timeout; transport failures surface as TransportException or TimeoutException.
    /// </summary>
    public sealed class CustomHttpClient : IHttpClient
    {
        private readonly HttpClient _client;

        public CustomHttpClient(ISystemInfo systemInfo)
        {
            // HttpClient's own timeout is switched off, so only the per-request source in
            // SendAsync, driven by the settable Timeout, ends a request for taking too long.
            // Timeout starts at 100 seconds.
            _client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
            Timeout = TimeSpan.FromSeconds(100);
            // TryAddWithoutValidation skips the strict User-Agent parser, so an unusual platform
            // string doesn't throw. The value reads Platform (System SystemVersion).
            _client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", string.Format("{0} ({1} {2})", systemInfo.Platform, systemInfo.System, systemInfo.SystemVersion));
        }

        public string AuthToken { get; set; }

        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// Rethrows HttpRequestException, and a request on a client already closed, as
        /// TransportException and an HttpClient timeout as TimeoutException; any other exception
        /// is left to the caller.
        /// </summary>
        public static void WrapAndThrowKnownExceptions(Exception ex)
        {
            if (ex is HttpRequestException || ex is ObjectDisposedException)
            {
                throw new TransportException(ex);
            }
            // System.TimeoutException is named in full because the bare name here means the API's
            // own type. Any other exception returns normally, so every caller must rethrow after
            // this.
            if (ex is TaskCanceledException && ex.InnerException is System.TimeoutException)
            {
                throw new TimeoutException(ex);
            }
        }

        public HttpResponseMessage Get(string uri)
        {
            // GetAwaiter().GetResult() blocks the caller and rethrows the original exception, not
            // an AggregateException. Put, Post and Delete block the same way.
            return GetAsync(uri).GetAwaiter().GetResult();
        }

        public Task<HttpResponseMessage> GetAsync(string uri)
        {
            return GetAsync(uri, HttpCompletionOption.ResponseContentRead, CancellationToken.None);
        }

        public Task<HttpResponseMessage> GetAsync(string uri, HttpCompletionOption option, CancellationToken token)
        {
            return SendAsync(HttpMethod.Get, uri, null, option, token);
        }

        public HttpResponseMessage Put(string uri, HttpContent content)
        {
            return PutAsync(uri, content).GetAwaiter().GetResult();
        }

        public Task<HttpResponseMessage> PutAsync(string uri, HttpContent content)
        {
            return PutAsync(uri, content, CancellationToken.None);
        }

        public Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, CancellationToken token)
        {
            return SendAsync(HttpMethod.Put, uri, content, HttpCompletionOption.ResponseContentRead, token);
        }

        public HttpResponseMessage Post(string uri, HttpContent content)
        {
            return PostAsync(uri, content).GetAwaiter().GetResult();
        }

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent content)
        {
            return PostAsync(uri, content, CancellationToken.None);
        }

        public Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, CancellationToken token)
        {
            return SendAsync(HttpMethod.Post, uri, content, HttpCompletionOption.ResponseContentRead, token);
        }

        public HttpResponseMessage Delete(string uri)
        {
            return DeleteAsync(uri).GetAwaiter().GetResult();
        }

        public Task<HttpResponseMessage> DeleteAsync(string uri)
        {
            return DeleteAsync(uri, CancellationToken.None);
        }

        public Task<HttpResponseMessage> DeleteAsync(string uri, CancellationToken token)
        {
            return SendAsync(HttpMethod.Delete, uri, null, HttpCompletionOption.ResponseContentRead, token);
        }

        private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string uri, HttpContent content, HttpCompletionOption option, CancellationToken token)
        {
            var request = new HttpRequestMessage(method, uri) { Content = content };
            if (!string.IsNullOrEmpty(AuthToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AuthToken);
            }
            // The linked source fires when the caller's token does or when Timeout elapses, and a
            // zero Timeout fires at once. It is disposed on return, so a body read later under
            // ResponseHeadersRead is no longer bounded by Timeout.
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(token))
            {
                timeout.CancelAfter(Timeout);
                try
                {
                    return await _client.SendAsync(request, option, timeout.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException ex) when (!token.IsCancellationRequested)
                {
                    // If the caller's token isn't cancelled, the linked source fired on Timeout. A
                    // caller's own cancellation skips this clause and is rethrown unchanged below.
                    throw new TimeoutException(ex);
                }
                catch (Exception ex)
                {
                    WrapAndThrowKnownExceptions(ex);
                    // throw; keeps the original stack for exceptions left unmapped.
                    throw;
                }
            }
        }

        public void Dispose()
        {
            // Later requests fail with ObjectDisposedException, which surfaces as
            // TransportException.
            _client.Dispose();
        }
    }
}
