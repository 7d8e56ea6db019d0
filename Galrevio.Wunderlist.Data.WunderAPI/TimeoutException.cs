/*
 * Transport exception with a fixed timed-out message that wraps the underlying exception.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class TimeoutException : TransportException
    {
        public TimeoutException(Exception exception) : base("The API call timed out.", exception)
        {
        }
    }
}
