/*
 * Contract for a realtime connection that raises Message and Connected events and supports channel
 * subscription and reconnect.
 */
using System;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IRealtime
    {
        event EventHandler<RealtimeMessageEventArgs> Message;
        event EventHandler Connected;

        Task SubscribeAsync(string channel);
        Task Reconnect();
    }
}
