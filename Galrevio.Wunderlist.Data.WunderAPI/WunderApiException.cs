using System;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// Base of every failure raised by the API clients.
    /// </summary>
    public class WunderApiException : Exception
    {
        public WunderApiException(string message) : base(message)
        {
        }

        public WunderApiException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
