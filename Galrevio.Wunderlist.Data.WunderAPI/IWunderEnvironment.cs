/*
 * Settable configuration for the service endpoints, the polling interval and the Pusher app key.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IWunderEnvironment
    {
        int PollingInterval { get; set; }
        string WunderServer { get; set; }
        string FileServer { get; set; }
        string ChatterServer { get; set; }
        string PaymentServer { get; set; }
        string PusherAppKey { get; set; }
        string TrackingServer { get; set; }
    }
}
