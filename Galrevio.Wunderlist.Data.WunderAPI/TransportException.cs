/*
 * Wraps transport-layer failures in a WunderApiException that keeps the original exception as its
 * cause.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class TransportException : WunderApiException
    {
        /// <summary>
        /// Falls back to a fixed default message when only the inner exception is given.
        /// </summary>
        public TransportException(Exception exception) : this("Uncaught exception in transport layer", exception)
        {
        }

        public TransportException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
