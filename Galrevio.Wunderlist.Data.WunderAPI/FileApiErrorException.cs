/*
 * Error for file requests that prefixes the base class's localized message with "Files API
 * exception: ".
 */
using System.Net.Http;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class FileApiErrorException : ApiErrorException
    {
        public FileApiErrorException(HttpResponseMessage response)
            : base(response)
        {
        }

        public override string Message
        {
            get { return string.Format("Files API exception: {0}", CreateLocalizedErrorMessage()); }
        }
    }
}
