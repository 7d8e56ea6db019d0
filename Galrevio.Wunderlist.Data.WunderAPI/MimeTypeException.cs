/*
 * Status-code exception for a response whose MIME type differs from the expected one. For example,
 * text/html against application/json with status OK gives "Mime type 'text/html' does not match
 * the expected 'application/json' (status code OK)."
 */
using System.Net;
using System.Net.Http;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class MimeTypeException : HttpStatusCodeException
    {
        public MimeTypeException(HttpStatusCode statusCode, string mimeType, string expectedMimeType)
            : base(statusCode, CreateMessage(mimeType, expectedMimeType, statusCode))
        {
        }
        
        private static string CreateMessage(string mimeType, string expectedMimeType, HttpStatusCode statusCode)
        {
            return string.Format("Mime type '{0}' does not match the expected '{1}' (status code {2}).",
                mimeType, expectedMimeType, statusCode);
        }
    }
}
