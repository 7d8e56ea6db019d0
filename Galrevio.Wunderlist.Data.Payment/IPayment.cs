/*
 * Defines three read-write settings: a server address and two integer check values.
 */
namespace Galrevio.Wunderlist.Data.Payment
{
    public interface IPayment
    {
        string ServerAddress { get; set; }
        int CheckInterval { get; set; }
        int CheckDuration { get; set; }
    }
}
