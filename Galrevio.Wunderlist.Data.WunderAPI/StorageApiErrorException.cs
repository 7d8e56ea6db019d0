/*
 * Exception for a storage API failure that keeps the HTTP status and puts its numeric code in the
 * message. For example, 404 with "missing" gives "Storage API Http status: 404 missing".
 */
using System.Net;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class StorageApiErrorException : WunderApiException
    {
        public StorageApiErrorException(HttpStatusCode statusCode, string message) : base(CreateMessage(statusCode, message))
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode
        {
            get;
            private set;
        }

        private static string CreateMessage(HttpStatusCode status, string message)
        {
            return string.Format("Storage API Http status: {0} {1}", (int)status, message);
        }
    }
}
