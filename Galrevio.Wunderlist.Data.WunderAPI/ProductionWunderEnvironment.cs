namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class ProductionWunderEnvironment : IWunderEnvironment
    {
        private string _wunderServer;
        private string _fileServer;
        private string _chatterServer;
        private string _paymentServer;
        private string _trackingEndpoint;

        public int PollingInterval { get; set; }

        public string WunderServer
        {
            // Replace is called only when DontUseSSL is true. In that case an unset address throws
            // NullReferenceException on read; otherwise null is returned as stored.
            get { return DontUseSSL ? _wunderServer.Replace("https://", "http://") : _wunderServer; }
            set { _wunderServer = value; }
        }

        public string FileServer
        {
            get { return DontUseSSL ? _fileServer.Replace("https://", "http://") : _fileServer; }
            set { _fileServer = value; }
        }

        public string ChatterServer
        {
            get { return DontUseSSL ? _chatterServer.Replace("https://", "http://") : _chatterServer; }
            set { _chatterServer = value; }
        }

        public string PaymentServer
        {
            get { return DontUseSSL ? _paymentServer.Replace("https://", "http://") : _paymentServer; }
            set { _paymentServer = value; }
        }

        public string TrackingServer
        {
            get { return DontUseSSL ? _trackingEndpoint.Replace("https://", "http://") : _trackingEndpoint; }
            set { _trackingEndpoint = value; }
        }

        public string PusherAppKey { get; set; }

        public bool DontUseSSL { get; set; }
    }
}
