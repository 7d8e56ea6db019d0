/*
 * Both Apps share the environment, realtime address and Answers, but each gets a fresh temporary
 * data folder, so whatever the second prints can only have come back from the server. Each App is
 * disposed before the next is created.
 */
using System;
using System.IO;
using System.Linq;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.WunderAPI;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Example
{
    /// <summary>
    /// Signs up, adds a list with a task, syncs, then logs in as a second device and prints what
    /// arrived there. The settings file (wunderlist.json, or the path given) names the servers.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// What a UI would answer: the platform, and no to every migration question.
        /// </summary>
        private class Answers : ISystemInfo, IAskForMigration
        {
            public string Platform { get { return "Example"; } }
            public string System { get { return Environment.OSVersion.Platform.ToString(); } }
            public string SystemVersion { get { return Environment.OSVersion.VersionString; } }
            public bool MigrateFromWunderlist1() { return false; }
            public bool MigrateOfflineDataLogin() { return false; }
            public bool MigrateOfflineDataSignup() { return false; }
        }

        public static void Main(string[] args)
        {
            // Settings come from the path in the first argument, or else wunderlist.json beside
            // the program. The same JSON supplies the environment fields and RealtimeServer.
            JObject settings = JObject.Parse(File.ReadAllText(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "wunderlist.json")));
            var environment = settings.ToObject<WunderEnvironment>();
            // A missing RealtimeServer casts to null, and new Uri then throws
            // ArgumentNullException.
            var realtime = new Uri((string)settings["RealtimeServer"]);
            var answers = new Answers();
            string email = "example-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

            using (var first = new App(environment, realtime, NewData(), answers, answers))
            {
                // Wait() blocks; a failure arrives wrapped in an AggregateException.
                first.Signup.Signup("Example", email, "secret", false).Wait();
                TaskList list = new TaskList().ChangeTitle("Groceries");
                first.Workspace.Workspace.AddTaskList(list);
                list.Tasks.Add(new TaskFactory().CreateLocalTask().ChangeTitle("Milk"));
                // The push runs before the using block ends, since disposing the App disposes its
                // SyncService.
                first.Sync.PushChanges().Wait();
                Console.WriteLine("Signed up as {0} and pushed list '{1}'.", email, list.Title);
            }

            using (var second = new App(environment, realtime, NewData(), answers, answers))
            {
                second.Login.Login(email, "secret").Wait();
                // Runs only after Login has completed, since the Wait() above blocks until then.
                second.Sync.Issue(new FetchUpdates()).Wait();
                Console.WriteLine("A second device logged in and got:");
                // Lists print in Position order, and tasks in their stored order.
                foreach (TaskList list in second.Workspace.Workspace.TaskLists.OrderBy(l => l.Position))
                {
                    Console.WriteLine("  {0}: {1}", list.Title, string.Join(", ", list.Tasks.Select(t => t.Title)));
                }
            }
        }

        private static DataContext NewData()
        {
            return new DataContext(new XmlStoreSerializer()) { DataFolder = Path.Combine(Path.GetTempPath(), "wunderlist-example-" + Guid.NewGuid().ToString("N")) };
        }
    }
}
