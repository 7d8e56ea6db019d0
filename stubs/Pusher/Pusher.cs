// Stand-in for the Pusher realtime client library, which no registry here serves. It speaks the
// Pusher WebSocket protocol (JSON messages with "event", "channel" and "data") to the endpoint
// its connection factory names, e.g. the realtime endpoint of stubs/WunderServer.
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pusher.Events;

namespace Pusher
{
    public enum WebServiceScheme
    {
        Secure,
    }

    public class Options
    {
        public WebServiceScheme Scheme { get; set; }
    }

    /// <summary>
    /// Opens the socket of an application key; the factory decides the address.
    /// </summary>
    public interface IConnectionFactory
    {
        Task<WebSocket> ConnectAsync(string appKey, Options options);
    }

    /// <summary>
    /// Connects to {endpoint}/app/{appKey}; the endpoint's scheme (ws or wss) stands.
    /// </summary>
    public class WebSocketConnectionFactory : IConnectionFactory
    {
        private readonly Uri _endpoint;

        public WebSocketConnectionFactory(Uri endpoint)
        {
            _endpoint = endpoint;
        }

        public async Task<WebSocket> ConnectAsync(string appKey, Options options)
        {
            var socket = new ClientWebSocket();
            await socket.ConnectAsync(new Uri(_endpoint, "app/" + Uri.EscapeDataString(appKey ?? string.Empty) + "?protocol=7"), CancellationToken.None);
            return socket;
        }
    }

    public class Event
    {
        public string Name { get; set; }
        public string Channel { get; set; }
        public string Data { get; set; }
    }

    public class Event<T> : Event
    {
    }

    public class EventEmitter
    {
        public delegate void EventEmittedHandler(object sender, Event e);

        public event EventEmittedHandler EventEmitted;

        internal void Emit(Event e)
        {
            var handler = EventEmitted;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    public class Channel : EventEmitter
    {
        public Channel(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The protocol events of one kind, T naming the kind.
    /// </summary>
    public class EventSubscription<T>
    {
        public event EventHandler<Event<T>> EventEmitted;

        internal void Emit(object sender, Event e)
        {
            var handler = EventEmitted;
            if (handler != null)
            {
                handler(sender, new Event<T> { Name = e.Name, Channel = e.Channel, Data = e.Data });
            }
        }
    }

    public class Pusher
    {
        private static readonly Dictionary<Type, string> ProtocolEvents = new Dictionary<Type, string>
        {
            { typeof(ConnectionEstablishedEventArgs), "pusher:connection_established" },
        };

        private readonly IConnectionFactory _connectionFactory;
        private readonly string _appKey;
        private readonly Options _options;
        private readonly Dictionary<string, Channel> _channels = new Dictionary<string, Channel>();
        private readonly Dictionary<string, Action<object, Event>> _subscriptions = new Dictionary<string, Action<object, Event>>();
        // Connecting, reconnecting and subscribing take turns, so one socket is open at a time.
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1);
        private WebSocket _socket;

        public Pusher(IConnectionFactory connectionFactory, string appKey, Options options)
        {
            _connectionFactory = connectionFactory;
            _appKey = appKey;
            _options = options;
        }

        public EventSubscription<T> GetEventSubscription<T>()
        {
            var subscription = new EventSubscription<T>();
            string name = ProtocolEvents[typeof(T)];
            Action<object, Event> emit;
            _subscriptions.TryGetValue(name, out emit);
            _subscriptions[name] = emit + subscription.Emit;
            return subscription;
        }

        public async Task ConnectAsync()
        {
            await _lock.WaitAsync();
            try
            {
                await OpenAsync();
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Unless the socket is still open, drops it and connects again, with the channels
        /// subscribed before.
        /// </summary>
        public async Task Reconnect()
        {
            await _lock.WaitAsync();
            try
            {
                if (_socket != null && _socket.State == WebSocketState.Open)
                {
                    return;
                }
                WebSocket old = _socket;
                _socket = null;
                if (old != null)
                {
                    old.Abort();
                    old.Dispose();
                }
                await OpenAsync();
            }
            finally
            {
                _lock.Release();
            }
        }

        public async Task<Channel> SubscribeToChannelAsync(string channelName)
        {
            Channel channel;
            lock (_channels)
            {
                if (!_channels.TryGetValue(channelName, out channel))
                {
                    channel = new Channel(channelName);
                    _channels.Add(channelName, channel);
                }
            }
            await _lock.WaitAsync();
            try
            {
                // Without a socket yet, the next connect subscribes it.
                if (_socket != null)
                {
                    await SendSubscribeAsync(channelName);
                }
            }
            finally
            {
                _lock.Release();
            }
            return channel;
        }

        /// <summary>
        /// Opens a socket and subscribes the known channels on it; the caller holds _lock.
        /// </summary>
        private async Task OpenAsync()
        {
            _socket = await _connectionFactory.ConnectAsync(_appKey, _options);
            var receiving = ReceiveAsync(_socket);
            foreach (string channel in Channels())
            {
                await SendSubscribeAsync(channel);
            }
        }

        private List<string> Channels()
        {
            lock (_channels)
            {
                return new List<string>(_channels.Keys);
            }
        }

        /// <summary>
        /// Sends pusher:subscribe on the current socket; the caller holds _lock.
        /// </summary>
        private async Task SendSubscribeAsync(string channel)
        {
            // The subscribe message carries no auth field, so private- and presence- channels
            // cannot be joined through this stub, unlike a Pusher client, which must get and send
            // a signature for those channels under the Pusher protocol.
            string json = JsonConvert.SerializeObject(new { @event = "pusher:subscribe", data = new { channel } });
            await _socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(json)), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        private async Task ReceiveAsync(WebSocket socket)
        {
            var buffer = new byte[8192];
            var message = new StringBuilder();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        return;
                    }
                    message.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (result.EndOfMessage)
                    {
                        Dispatch(message.ToString());
                        message.Clear();
                    }
                }
            }
            catch (WebSocketException)
            {
                // the link is gone; Reconnect opens a new one
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Dispatch does not answer pusher:ping with pusher:pong, unlike a Pusher client, which
        /// must reply under the Pusher protocol; a ping only reaches any subscription registered
        /// for its name.
        /// </summary>
        private void Dispatch(string json)
        {
            JObject message = JObject.Parse(json);
            JToken data = message["data"];
            var e = new Event
            {
                Name = (string)message["event"],
                Channel = (string)message["channel"],
                Data = data == null ? null : data.Type == JTokenType.String ? (string)data : data.ToString(Formatting.None),
            };

            Action<object, Event> emit;
            if (_subscriptions.TryGetValue(e.Name, out emit))
            {
                emit(this, e);
            }

            Channel channel = null;
            lock (_channels)
            {
                if (e.Channel != null)
                {
                    _channels.TryGetValue(e.Channel, out channel);
                }
            }
            if (channel != null && !e.Name.StartsWith("pusher"))
            {
                channel.Emit(e);
            }
        }
    }
}

namespace Pusher.Events
{
    /// <summary>
    /// The payload of pusher:connection_established.
    /// </summary>
    public class ConnectionEstablishedEventArgs
    {
    }
}
