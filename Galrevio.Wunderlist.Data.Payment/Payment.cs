/*
 * Stores the settings as plain auto-properties without validation, so any string, null or integer
 * is accepted.
 */
using System.Runtime.Serialization.Json;
using System.Timers;

namespace Galrevio.Wunderlist.Data.Payment
{
	public class Payment : IPayment
	{
	    public string ServerAddress { get; set; }
        public int CheckInterval { get; set; }
        public int CheckDuration { get; set; }
	}
}
