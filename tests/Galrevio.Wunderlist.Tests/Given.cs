/*
 * Shared setup for the tests: each helper makes new resources, a new temp folder, task, data
 * context, free port, stub server or App, so tests share no state on disk or on the network.
 * Eventually is the one wait used for work that happens on other threads.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Example;
using Galrevio.Wunderlist.Stubs.WunderServer;
using Xunit;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// Data contexts over fresh folders, the stand-in server on a free loopback port, and clients
    /// joined as the example joins them.
    /// </summary>
    internal static class Given
    {
        /// <summary>
        /// What a UI would answer: the old version's data is imported as set, offline data never.
        /// </summary>
        public class Answers : ISystemInfo, IAskForMigration
        {
            /// <summary>
            /// System info handed to the App and to HTTP clients.
            /// </summary>
            public string Platform { get { return "Tests"; } }
            public string System { get { return "Linux"; } }
            public string SystemVersion { get { return "1"; } }
            /// <summary>
            /// Off by default; the migration test sets it to accept the old version's data.
            /// </summary>
            public bool MigrateWunderlist1 { get; set; }
            public bool MigrateFromWunderlist1() { return MigrateWunderlist1; }
            public bool MigrateOfflineDataLogin() { return false; }
            public bool MigrateOfflineDataSignup() { return false; }
        }

        public static string NewFolder()
        {
            // Only builds a unique path under the temp folder; the directory is not created here.
            return Path.Combine(Path.GetTempPath(), "wl-" + Guid.NewGuid().ToString("N"));
        }

        public static Task NewTask(string title)
        {
            return new TaskFactory().CreateLocalTask().ChangeTitle(title);
        }

        public static DataContext NewContext(string folder = null, IStoreSerializer serializer = null)
        {
            // XmlStoreSerializer unless another serializer is given.
            return new DataContext(serializer ?? new XmlStoreSerializer()) { DataFolder = folder ?? NewFolder() };
        }

        /// <summary>
        /// Waits until condition holds, polling, for at most the given seconds.
        /// </summary>
        public static void Eventually(Func<bool> condition, int seconds = 10)
        {
            // Polls every 20 ms, up to 50 times per second of the limit: 5 seconds gives at most
            // 250 checks. The final Assert checks once more, so a condition met on the last poll
            // passes and a timeout fails the test.
            for (int i = 0; i < seconds * 50 && !condition(); i++)
            {
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static StubServer Server()
        {
            return StubServer.Start(FreePort());
        }

        public static App App(StubServer server, Answers answers = null, WunderEnvironment environment = null)
        {
            answers = answers ?? new Answers();
            // The realtime address is the base URL with http turned into ws and /realtime/
            // appended; one Answers object serves as both system info and migration answers.
            return new App(environment ?? server.Environment, new Uri(server.BaseUrl.Replace("http", "ws") + "/realtime/"), NewContext(), answers, answers);
        }
    }
}
