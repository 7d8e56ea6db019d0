// Stand-in for the service's realtime server (the Pusher protocol over a WebSocket), for tests and the example.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Stubs.WunderServer
{
    /// <summary>
    /// ws://…/realtime/app/{key}: a socket gets pusher:connection_established, may subscribe to
    /// any channel without auth (pusher:subscribe, answered by
    /// pusher_internal:subscription_succeeded), and then gets a "changeset" event on a user's
    /// channel for every file or comment change on a task that user can see. The event data is
    /// the change set's JSON, as /change_sets returns it. Sockets end when the server stops.
    /// </summary>
    internal sealed partial class WunderApi
    {
        private readonly List<Subscriber> _subscribers = new List<Subscriber>();

        private sealed class Subscriber
        {
            public WebSocket Socket;
            public readonly HashSet<string> Channels = new HashSet<string>();
            public Task Sending = Task.CompletedTask;
        }

        private async Task RealtimeAsync(HttpContext context)
        {
            var stopping = context.RequestServices.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;
            var subscriber = new Subscriber { Socket = await context.WebSockets.AcceptWebSocketAsync() };
            lock (_gate)
            {
                _subscribers.Add(subscriber);
            }
            Send(subscriber, "pusher:connection_established", null, new JObject { ["socket_id"] = Guid.NewGuid().ToString("N"), ["activity_timeout"] = 120 });
            var buffer = new byte[4096];
            var message = new MemoryStream();
            try
            {
                while (true)
                {
                    var result = await subscriber.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), stopping);
                    if (result.MessageType == WebSocketMessageType.Close)
                        break;
                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage)
                        continue;
                    var json = JObject.Parse(Encoding.UTF8.GetString(message.ToArray()));
                    message.SetLength(0);
                    var channel = Str(json.SelectToken("data.channel"));
                    if (Str(json["event"]) == "pusher:subscribe" && channel != null)
                    {
                        lock (_gate)
                        {
                            subscriber.Channels.Add(channel);
                        }
                        Send(subscriber, "pusher_internal:subscription_succeeded", channel, new JObject());
                    }
                }
            }
            catch (Exception ex) when (ex is WebSocketException || ex is OperationCanceledException || ex is JsonException)
            {
            }
            finally
            {
                lock (_gate)
                {
                    _subscribers.Remove(subscriber);
                }
            }
        }

        public int Subscribers(string channel)
        {
            lock (_gate)
            {
                return _subscribers.Count(s => s.Channels.Contains(channel));
            }
        }

        /// <summary>
        /// Sends the change set to the channels of all users who can see its task (under _gate).
        /// </summary>
        private void Publish(JObject change, string taskId)
        {
            foreach (var channel in _users.Values.Where(u => TaskVisible(taskId, u)).Select(u => Str(u["channel"])))
            {
                foreach (var subscriber in _subscribers.Where(s => s.Channels.Contains(channel)))
                {
                    Send(subscriber, "changeset", channel, Out(change));
                }
            }
        }

        /// <summary>
        /// Queues a Pusher message {event, channel, data}; data goes as a JSON string, as Pusher
        /// sends it. Each socket sends in order, one message at a time.
        /// </summary>
        private static void Send(Subscriber subscriber, string name, string channel, JObject data)
        {
            var bytes = Encoding.UTF8.GetBytes(new JObject { ["event"] = name, ["channel"] = channel, ["data"] = data.ToString(Formatting.None) }.ToString(Formatting.None));
            lock (subscriber)
            {
                subscriber.Sending = subscriber.Sending.ContinueWith(_ => subscriber.Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None)).Unwrap();
            }
        }
    }
}
