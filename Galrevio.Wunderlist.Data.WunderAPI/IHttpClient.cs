/*
 * Abstracts the GET, PUT, POST and DELETE verbs, each with a blocking form and async forms; the
 * async forms can take a cancellation token. GET also accepts an HttpCompletionOption, so a caller
 * can begin reading once the headers arrive. AuthToken and Timeout are settable properties held on
 * the instance. The interface extends IDisposable, so whoever creates an implementation is
 * responsible for disposing it.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IHttpClient : IDisposable
    {
        string AuthToken { get; set; }
        TimeSpan Timeout { get; set; }

        HttpResponseMessage Get(string uri);
        Task<HttpResponseMessage> GetAsync(string uri);
        Task<HttpResponseMessage> GetAsync(string uri, HttpCompletionOption option, CancellationToken token);

        HttpResponseMessage Put(string uri, HttpContent content);
        Task<HttpResponseMessage> PutAsync(string uri, HttpContent content);
        Task<HttpResponseMessage> PutAsync(string uri, HttpContent content, CancellationToken token);

        HttpResponseMessage Post(string uri, HttpContent content);
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent content);
        Task<HttpResponseMessage> PostAsync(string uri, HttpContent content, CancellationToken token);

        HttpResponseMessage Delete(string uri);
        Task<HttpResponseMessage> DeleteAsync(string uri);
        Task<HttpResponseMessage> DeleteAsync(string uri, CancellationToken token);
    }
}
