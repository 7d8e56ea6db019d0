using System;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class RealtimeMessageEventArgs : EventArgs
    {
        public RealtimeMessageEventArgs(string data)
        {
            Data = data;
        }

        /// <summary>
        /// The changeset JSON of the event.
        /// </summary>
        public string Data { get; private set; }
    }
}
