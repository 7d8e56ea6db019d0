/*
 * Posts usage events, a uuid and an event name serialized as JSON, to the tracking server's /track
 * path. The server address is read once at construction, and an empty one turns tracking into a
 * no-op. TrackAsync is async void, so callers cannot await it. Exceptions from the post are
 * swallowed, and the response is never inspected.
 */
using System;
using System.Net.Http;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class TrackingClient
    {
        private readonly string _server;
        private readonly ISystemInfo _systemInfo;

        public TrackingClient(IWunderEnvironment environment, ISystemInfo systemInfo)
        {
            _server = environment.TrackingServer;
            _systemInfo = systemInfo;
        }

        public async void TrackAsync(string uuid, string eventName)
        {
            //Fail silently
            if (string.IsNullOrEmpty(_server))
            {
                return;
            }

            var trackInfo = new TrackInfo(uuid, eventName);
            // A new client is created for each event and disposed after the post completes or
            // fails.
            using (var httpClient = new CustomHttpClient(_systemInfo))
            {
                try 
                {
                    await httpClient.PostAsync(string.Format("{0}/track", _server), JsonConvert<TrackInfo>.Create(trackInfo));
                }
                catch (Exception)
                {
                    //Silence
                }
            }
        }

        [DataContract]
        private class TrackInfo
        {
            public TrackInfo(string uuid, string eventName)
            {
                Uuid = uuid;
                Event = eventName;
            }

            [DataMember(Name = "uuid")]
            public string Uuid { get; set; }

            [DataMember(Name = "event")]
            public string Event { get; set; }
        }
    }
}
