// Stand-in for the service's servers (REST, file, comment, payment and tracking APIs), for tests and the example.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.Payment.Dto;
using Galrevio.Wunderlist.Data.WunderAPI;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Stubs.WunderServer
{
    /// <summary>
    /// All APIs on one in-memory server at http://127.0.0.1:port. Start it in-process with Start,
    /// or from the command line: dotnet run --project stubs/WunderServer -- 5000
    /// </summary>
    public sealed class StubServer : IDisposable, IAsyncDisposable
    {
        private readonly WebApplication _app;
        private readonly WunderApi _api;

        private StubServer(WebApplication app, WunderApi api, int port)
        {
            _app = app;
            _api = api;
            BaseUrl = "http://127.0.0.1:" + port;
        }

        public string BaseUrl { get; private set; }

        public WunderEnvironment Environment => CreateEnvironment(BaseUrl);

        /// <summary>
        /// How many realtime sockets are subscribed to the channel now.
        /// </summary>
        public int RealtimeSubscribers(string channel) => _api.Subscribers(channel);

        /// <summary>
        /// The usage events received at /tracking/track so far, in order.
        /// </summary>
        public List<(string Uuid, string Event)> TrackedEvents => _api.Tracked();

        /// <summary>
        /// Binds 127.0.0.1:port and starts serving.
        /// </summary>
        public static StubServer Start(int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
            var app = builder.Build();
            var api = new WunderApi();
            app.UseWebSockets();
            app.Run(api.HandleAsync);
            app.StartAsync().GetAwaiter().GetResult();
            return new StubServer(app, api, port);
        }

        /// <summary>
        /// The addresses the clients use for a server at baseUrl (no trailing slash). The realtime
        /// endpoint (the example's App takes it apart) is ws://127.0.0.1:port/realtime/.
        /// </summary>
        public static WunderEnvironment CreateEnvironment(string baseUrl)
        {
            return new WunderEnvironment
            {
                PollingInterval = 30,
                WunderServer = baseUrl,
                FileServer = baseUrl + "/files-api",
                ChatterServer = baseUrl + "/chatter",
                PaymentServer = baseUrl,
                TrackingServer = baseUrl + "/tracking",
                PusherAppKey = "stand-in"
            };
        }

        public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();

        public async ValueTask DisposeAsync()
        {
            await _app.StopAsync();
            await _app.DisposeAsync();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5000;
            using (var server = Start(port))
            {
                Console.WriteLine("Stand-in Wunderlist server on {0}; Ctrl+C stops it.", server.BaseUrl);
                server._app.WaitForShutdown();
            }
        }
    }

    internal sealed class Reply
    {
        public Reply(int status, JToken json = null)
        {
            Status = status;
            Json = json;
        }

        public int Status;
        public JToken Json;
        public byte[] Bytes;
        public string ContentType;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
    }

    /// <summary>
    /// The state and the handlers. Every request runs under one lock; data lives in plain
    /// dictionaries of JObjects whose keys are the wire names. Keys starting with "_" stay inside.
    /// </summary>
    internal sealed partial class WunderApi
    {
        private readonly object _gate = new object();
        private readonly List<(string Uuid, string Event)> _tracked = new List<(string Uuid, string Event)>();

        public List<(string Uuid, string Event)> Tracked()
        {
            lock (_gate)
            {
                return _tracked.ToList();
            }
        }

        public async Task HandleAsync(HttpContext context)
        {
            if (context.WebSockets.IsWebSocketRequest && context.Request.Path.StartsWithSegments("/realtime/app"))
            {
                await RealtimeAsync(context);
                return;
            }
            var raw = new MemoryStream();
            await context.Request.Body.CopyToAsync(raw);
            Reply reply;
            lock (_gate)
            {
                try
                {
                    reply = Dispatch(context.Request, raw.ToArray());
                }
                catch (Exception ex) when (ex is JsonException || ex is FormatException || ex is InvalidCastException)
                {
                    reply = Error(400, "api_error_bad_request");
                }
            }
            context.Response.StatusCode = reply.Status;
            foreach (var header in reply.Headers)
            {
                context.Response.Headers[header.Key] = header.Value;
            }
            if (reply.Json != null)
            {
                reply.ContentType = "application/json; charset=utf-8";
                reply.Bytes = Encoding.UTF8.GetBytes(reply.Json.ToString(Formatting.None));
            }
            if (reply.Bytes != null)
            {
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength = reply.Bytes.Length;
                await context.Response.Body.WriteAsync(reply.Bytes, 0, reply.Bytes.Length);
            }
        }

        private Reply Dispatch(HttpRequest request, byte[] raw)
        {
            var seg = request.Path.Value.Split('/', StringSplitOptions.RemoveEmptyEntries);
            var method = request.Method;
            var head = seg.Length > 0 ? seg[0] : "";
            var baseUrl = request.Scheme + "://" + request.Host;
            if (head == "storage")
                return Storage(method, seg, request, raw);
            JToken body = raw.Length == 0 ? null : JToken.Parse(Encoding.UTF8.GetString(raw));
            var p = body as JObject ?? new JObject();
            foreach (var query in request.Query)
            {
                p[query.Key] = query.Value.ToString();
            }

            // Without a token: storage (above; signed addresses in real life), payment and tracking
            // (POST /tracking/track {uuid,event} is kept in order).
            switch (head)
            {
                case "tracking":
                    _tracked.Add((Str(p["uuid"]), Str(p["event"])));
                    return new Reply(200);
                case "api":
                    // NetworkStatus pings /api/ping to see whether the server answers.
                    return seg.Length == 2 && seg[1] == "ping" ? new Reply(200) : NotFound();
                case "products":
                case "adyen":
                    return Payment(method, seg, p);
                case "login":
                case "signup":
                case "forgotpassword":
                    if (method == "POST" && seg.Length == 1)
                        return Account(head, p);
                    break;
            }

            var me = Authenticate(request);
            if (me == null)
                return Error(401, "api_error_unauthorized");
            var rest = seg.Skip(1).ToArray();
            switch (head)
            {
                case "files-api":
                    return Files(me, method, rest, p, baseUrl);
                case "chatter":
                    return Chatter(me, method, rest, p);
                case "batch":
                    return method == "POST" && seg.Length == 1 ? Batch(me, p) : NotFound();
                default:
                    return Rest(me, method, seg, p, body);
            }
        }

        private JObject Authenticate(HttpRequest request)
        {
            string header = request.Headers.Authorization;
            string userId;
            return header != null && header.StartsWith("Bearer ") && _tokens.TryGetValue(header.Substring(7), out userId) ? _users[userId] : null;
        }

        private static Reply Ok(JToken json, int status = 200) => new Reply(status, json);

        private static Reply Error(int status, string translationKey) =>
            new Reply(status, new JObject { ["error"] = new JObject { ["translation_key"] = translationKey } });

        private static Reply NotFound() => Error(404, "api_error_not_found");

        private static DateTime Now => DateTime.UtcNow;

        private static string Str(JToken token) => token == null || token.Type == JTokenType.Null ? null : (string)token;

        private static string Id(JObject item) => (string)item["id"];

        private static bool IsDeleted(JObject item) => Str(item["deleted_at"]) != null;

        /// <summary>
        /// A copy for the wire, without the internal "_" keys.
        /// </summary>
        private static JObject Out(JObject item)
        {
            var copy = (JObject)item.DeepClone();
            foreach (var property in copy.Properties().Where(x => x.Name.StartsWith("_")).ToList())
            {
                property.Remove();
            }
            return copy;
        }

        private static JArray Out(IEnumerable<JObject> items) => new JArray(items.Select(Out));
    }
}
