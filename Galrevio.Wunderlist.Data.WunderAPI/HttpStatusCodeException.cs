/*
 * Carries the HTTP status of a failed API call. The default message is built from its number and
 * name, e.g. "Http status: 404 NotFound".
 */
using System.Net;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class HttpStatusCodeException : WunderApiException
    {
        public HttpStatusCodeException(HttpStatusCode status) : this(status, string.Format("Http status: {0} {1}", (int)status, status))
        {
        }

        public HttpStatusCodeException(HttpStatusCode status, string message) : base(message)
        {
            Status = status;
        }

        public HttpStatusCode Status { get; private set; }

        /// <summary>
        /// True only for 401 and 403.
        /// </summary>
        public bool IsUnauthorizedOrForbidden()
        {
            return Status == HttpStatusCode.Unauthorized || Status == HttpStatusCode.Forbidden;
        }
    }
}
