/*
 * Plain property bag implementing IWunderEnvironment, with no defaults and no https rewriting;
 * server addresses come back exactly as set.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class WunderEnvironment : IWunderEnvironment
    {
        public int PollingInterval { get; set; }
        public string WunderServer { get; set; }
        public string FileServer { get; set; }
        public string ChatterServer { get; set; }
        public string PaymentServer { get; set; }
        public string PusherAppKey { get; set; }
        public string TrackingServer { get; set; }
    }
}
