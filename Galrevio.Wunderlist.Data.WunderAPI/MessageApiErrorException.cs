/*
 * Exception for a failed message API response, built by the base ApiErrorException from the
 * response; only the message prefix is added here.
 */
using System.Net.Http;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class MessageApiErrorException : ApiErrorException
    {
        public MessageApiErrorException(HttpResponseMessage response) : base(response)
        {
        }

        public override string Message
        {
            get
            {
                return string.Format("Message API exception: {0}", CreateLocalizedErrorMessage());
            }
        }
    }
}
