/*
 * Checks the services around the task core against stubs: Facebook sign-in, friend paging and
 * disconnect through a graph stub in the static FacebookClient.Graph, payment products, usage
 * tracking, Outlook contacts through the static OutlookContacts.Source, and, in
 * SideEnvironmentTests, import of the old version's SQLite data and the payment checkout.
 * SideTests give each test its own server and App and clear both static stubs in Dispose so the
 * next test starts without them. SideEnvironmentTests point XDG_CONFIG_HOME and PATH at a fresh
 * folder and restore the values read at construction when disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Facebook;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Facebook;
using Galrevio.Wunderlist.Business.Migration;
using Galrevio.Wunderlist.Business.Payment;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Data.Payment;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Example;
using Galrevio.Wunderlist.Stubs.WunderServer;
using Wunder.OfficeWrapper;
using Xunit;
using Account = Galrevio.Wunderlist.Data.WunderAPI.Dto.Account;
using Service = Galrevio.Wunderlist.Data.WunderAPI.Dto.Service;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// Facebook, payment and Outlook contacts over their stand-ins, with a client against the
    /// stand-in server.
    /// </summary>
    [Collection("Apps")]
    public sealed class SideTests : IDisposable
    {
        /// <summary>
        /// A fresh server and App for each test instance, disposed together.
        /// </summary>
        private readonly StubServer _server = Given.Server();
        private readonly App _app;

        public SideTests()
        {
            _app = Given.App(_server);
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            // The statics outlive the test; clearing Graph makes the next Facebook call build a
            // new graph holding no users from this test.
            FacebookClient.Graph = null;
            OutlookContacts.Source = null;
        }


        private static FacebookUser Person(string name, params FacebookUser[] friends)
        {
            var person = new FacebookUser { AccessToken = "token-" + name, Id = "fb-" + name, Name = name, Email = name.ToLowerInvariant() + "@example.com", PictureUrl = "https://pictures.example/" + name };
            person.Friends.AddRange(friends);
            return person;
        }

        private static Uri Callback(string query)
        {
            // The token and error parameters go in the fragment after #.
            return new Uri("https://www.tasks.example/callback#" + query);
        }

        private static FacebookService Facebook(App app, BlockingCollection<FacebookConnectResponse> outcomes, params FacebookUser[] users)
        {
            // The graph is created only on first use in a test; later calls, such as for a second
            // App, add users to the same graph. A page size of 2 makes three friends take two
            // pages.
            FacebookClient.Graph = FacebookClient.Graph ?? new FacebookGraph { Address = new Uri("https://graph.example/"), PageSize = 2 };
            FacebookClient.Graph.Users.AddRange(users);
            var facebook = app.Facebook;
            // Every connect outcome the App publishes is queued for Next.
            facebook.ConnectResponse.Subscribe(outcomes.Add);
            return facebook;
        }

        private static T Next<T>(BlockingCollection<FacebookConnectResponse> outcomes)
        {
            FacebookConnectResponse outcome;
            // Waits up to ten seconds for the next outcome and fails if its type is not T.
            Assert.True(outcomes.TryTake(out outcome, TimeSpan.FromSeconds(10)));
            return Assert.IsType<T>(outcome);
        }

        internal static PaymentService Payment(App app, IWunderEnvironment environment, IRestClientProvider clients)
        {
            // Built by hand so that a caller can pass its own client provider;
            // SideEnvironmentTests passes one whose client counts batch calls.
            return new PaymentService(new PaymentClient(app.Http, environment), clients, new UserResponseHandler(new UserUpdates(app.Persister), app.Settings));
        }

        [Fact]
        public void FacebookLinkedToAnAccountSignsInToIt()
        {
            var ann = Person("Ann");
            var outcomes = new BlockingCollection<FacebookConnectResponse>();
            _app.Signup.Signup("Ann", "ann@example.com", "secret", false).Wait();
            // Ann signed up with the Facebook user's email, so the callback signs in and links the
            // account: the outcome carries her email and the user is marked connected.
            Assert.True(Facebook(_app, outcomes, ann).ProcessFacebookUrl(Callback("access_token=token-Ann&expires_in=3600")));
            Assert.Equal("ann@example.com", Next<FacebookLoginSuccess>(outcomes).Email);
            Assert.True(_app.Settings.User.FacebookConnected);

            using (var other = Given.App(_server))
            {
                // A second, fresh App signs in to Ann's account through the same token, using the
                // user already in the graph.
                Assert.True(Facebook(other, outcomes).ProcessFacebookUrl(Callback("access_token=token-Ann")));
                Assert.Equal("Ann", Next<FacebookLoginSuccess>(outcomes).Username);
                Assert.Equal(_app.Settings.User.RemoteID, other.Settings.User.RemoteID);
                Assert.True(other.Settings.User.FacebookConnected);
            }
        }

        [Fact]
        public void FacebookFriendsAreFetchedPageByPage()
        {
            var ann = Person("Ann", Person("Bob"), Person("Cy"), Person("Di"));
            var outcomes = new BlockingCollection<FacebookConnectResponse>();
            var facebook = Facebook(_app, outcomes, ann);
            facebook.ProcessFacebookUrl(Callback("access_token=token-Ann"));
            // With no signed-up account, the callback yields FacebookLoginWithoutWunderlistUser
            // rather than a success.
            Assert.Equal("Ann", Next<FacebookLoginWithoutWunderlistUser>(outcomes).Username);

            // Fetching runs in the background; the wait ends when all three friends have avatars,
            // which with a page size of 2 needs the second page.
            facebook.FetchFriends();
            var friends = _app.Workspace.Workspace.Friends;
            Given.Eventually(() => friends.Count(f => f.AvatarUri != null) == 3);
            Assert.Equal(new[] { "Bob", "Cy", "Di" }, friends.Select(f => f.Name));
            // A friend's provider id is the graph user's id and its avatar is the user's picture
            // URL.
            Assert.Equal("fb-Di", friends[2].FacebookProvider.ID);
            Assert.Equal("https://pictures.example/Di", friends[2].AvatarUri);
        }

        [Fact]
        public void DisconnectingFacebookRemovesTheLinkOnEveryDevice()
        {
            var outcomes = new BlockingCollection<FacebookConnectResponse>();
            _app.Signup.Signup("Ann", "ann@example.com", "secret", false).Wait();
            var facebook = Facebook(_app, outcomes, Person("Ann"));
            facebook.ProcessFacebookUrl(Callback("access_token=token-Ann"));
            Next<FacebookLoginSuccess>(outcomes);
            // Connecting left one service on the server; updating it with its own values must not
            // add another.
            var link = _app.Clients.WunderClient.GetAllServices().Single();
            _app.Clients.WunderClient.UpdateService(new Service { RemoteID = link.ID, ProviderType = link.ProviderType, ProviderID = link.ProviderID });
            Assert.Single(_app.Clients.WunderClient.GetAllServices());

            using (var other = Given.App(_server))
            {
                // A second device logs in and fetches, so it starts out connected too.
                other.Login.Login("ann@example.com", "secret").Wait();
                other.Sync.Issue(new FetchUpdates()).Wait();
                Assert.True(other.Settings.User.FacebookConnected);

                // Disconnecting clears the flag here, removes the facebook service on the server,
                // and reaches the second device on its next fetch.
                facebook.Disconnect();
                Next<FacebookDisconnectSuccess>(outcomes);
                Assert.False(_app.Settings.User.FacebookConnected);
                Assert.DoesNotContain(_app.Clients.WunderClient.GetAllServices(), s => s.ProviderType == "facebook");
                other.Sync.Issue(new FetchUpdates()).Wait();
                Assert.False(other.Settings.User.FacebookConnected);
            }
        }

        [Fact]
        public void OnlyFacebookCallbacksAreTakenAndADenialIsNoSignIn()
        {
            var outcomes = new BlockingCollection<FacebookConnectResponse>();
            var facebook = Facebook(_app, outcomes);
            // Without a fragment the address is not a Facebook callback: the result is null rather
            // than false.
            Assert.Null(facebook.ProcessFacebookUrl(new Uri("https://www.tasks.example/callback")));
            // A denial in the fragment is handled but returns false and publishes no outcome.
            Assert.False(facebook.ProcessFacebookUrl(Callback("error=access_denied&error_reason=user_denied")));
            Assert.Empty(outcomes);
        }

        [Fact]
        public async Task ProductsComeByDuration()
        {
            // Products come keyed by subscription duration for the requested currency.
            var products = await _app.Payment.GetProductsAsync("EUR");
            Assert.Equal("pro.monthly", products[SubscriptionDuration.Monthly].ProductId);
            Assert.Equal("pro.yearly", products[SubscriptionDuration.Yearly].ProductId);
        }

        [Fact]
        public void UsageEventsReachTheTrackingServerInOrder()
        {
            var tracking = new TrackingClient(_server.Environment, new Given.Answers());

            // TrackAsync is not awaited; waiting for the server's count before the next call keeps
            // the recorded order fixed.
            tracking.TrackAsync("device-1", "app_started");
            Given.Eventually(() => _server.TrackedEvents.Count == 1);
            tracking.TrackAsync("device-1", "list_created");
            Given.Eventually(() => _server.TrackedEvents.Count == 2);

            Assert.Equal(new[] { ("device-1", "app_started"), ("device-1", "list_created") }, _server.TrackedEvents);
        }

        [Fact]
        public async Task RefreshTurnsOutlookContactsWithAnEmailIntoFriends()
        {
            // Three contacts: one with email and picture, one with email only, one with neither.
            OutlookContacts.Source = new[]
            {
                new Contact { Id = "c1", Name = "Ann", Email = "ann@example.com", Picture = new byte[] { 1, 2, 3 } },
                new Contact { Id = "c2", Name = "Bob", Email = "bob@example.com" },
                new Contact { Id = "c3", Name = "Cy" }
            };
            var contacts = _app.Contacts;
            int changed = 0;
            contacts.ContactsChanged += (s, e) => changed++;

            Assert.True(contacts.HasOutlook);
            // One refresh raises ContactsChanged once.
            await contacts.Refresh();
            Assert.Equal(1, changed);
            var friends = contacts.Contacts.ToList();
            // Cy has no email and is left out.
            Assert.Equal(new[] { "Ann", "Bob" }, friends.Select(f => f.Name));
            // The contact's email becomes its single Outlook provider.
            Assert.Equal(new Provider("ann@example.com", Provider.ProviderType.Outlook), friends[0].Providers.Single());
            // A picture is written to the data folder as the contact id plus .jpg; without one the
            // avatar stays null.
            Assert.Equal(Path.Combine(_app.Data.GetDataFolder(), "c1.jpg"), friends[0].AvatarUri);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(friends[0].AvatarUri));
            Assert.Null(friends[1].AvatarUri);
        }
    }

    /// <summary>
    /// Tests that change the process's environment (XDG_CONFIG_HOME, PATH), so they run alone,
    /// after the parallel ones.
    /// </summary>
    [CollectionDefinition("Process environment", DisableParallelization = true)]
    public sealed class ProcessEnvironment { }

    [Collection("Process environment")]
    public sealed class SideEnvironmentTests : IDisposable
    {
        /// <summary>
        /// Forwards to the app's client and counts the batch calls that returned (the payment poll).
        /// </summary>
        public class CountingClient : DispatchProxy
        {
            public IClient Inner;
            public int Batches;

            /// <summary>
            /// Forwards every call to Inner by reflection; only a Batch call that returned is
            /// counted, and Interlocked keeps the count right when calls come from other threads.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                try
                {
                    object result = method.Invoke(Inner, args);
                    if (method.Name == "Batch")
                    {
                        Interlocked.Increment(ref Batches);
                    }
                    return result;
                }
                catch (TargetInvocationException ex)
                {
                    // Unwraps the reflection wrapper so callers see the client's own exception
                    // type.
                    throw ex.InnerException;
                }
            }
        }

        /// <summary>
        /// A provider that hands out only the given client; the file and chatter clients are null.
        /// </summary>
        private sealed class Clients : IRestClientProvider
        {
            public IClient WunderClient { get; set; }
            public IFileClient FileClient { get { return null; } }
            public IChatterClient ChatterClient { get { return null; } }
        }

        /// <summary>
        /// The values at construction, which Dispose puts back.
        /// </summary>
        private readonly string _configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _path = Environment.GetEnvironmentVariable("PATH");
        /// <summary>
        /// A new path per test; OldVersionData and the checkout test create it.
        /// </summary>
        private readonly string _folder = Given.NewFolder();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _configHome);
            Environment.SetEnvironmentVariable("PATH", _path);
        }

        /// <summary>
        /// The old version's data folder, under a fresh ApplicationData, with a database of lists
        /// (one deleted) and tasks, and application.properties holding the given line.
        /// </summary>
        private void OldVersionData(string properties)
        {
            // Points the configuration home, which .NET on Unix uses for ApplicationData, at the
            // fresh folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _folder);
            string folder = Path.Combine(_folder, @"Titanium\appdata\com.galrevio.wunderlistdesktop");
            Directory.CreateDirectory(folder);
            // The file holds the language line and then the given line, e.g. logged_in: false.
            File.WriteAllText(Path.Combine(folder, "application.properties"), "language: en\n" + properties + "\n");
            // Creates the SQLite database in that folder, with one table for lists and one for
            // tasks.
            using (var db = new SQLiteConnection("Data Source=" + Path.Combine(folder, "wunderlist.db")))
            {
                db.Open();
                new SQLiteCommand(@"
                    CREATE TABLE lists (id INTEGER, name TEXT, inbox INTEGER, position INTEGER, deleted INTEGER);
                    CREATE TABLE tasks (id INTEGER, list_id INTEGER, name TEXT, done INTEGER, done_date INTEGER, important INTEGER,
                        date INTEGER, note TEXT, position INTEGER, deleted INTEGER);", db).ExecuteNonQuery();
                // Names are percent-encoded (%27, %3C and %3E decode to an apostrophe, < and >).
                // List 4 is flagged deleted; Work has position 1 and the party list 2.
                Insert(db, "lists", new object[] { 1, "inbox", 1, 0, 0 }, new object[] { 2, "Bob%27s %3Cparty%3E", 0, 2, 0 },
                    new object[] { 3, "Work", 0, 1, 0 }, new object[] { 4, "Gone", 0, 3, 1 });
                // Call sits in the inbox, flagged important, with a date and a percent-encoded
                // note. Cake is done with a done date, Balloons is done without one and at
                // position 0, and Old in Work is deleted.
                Insert(db, "tasks", new object[] { 1, 1, "Call", 0, 0, 1, 1893456000, "Ask about %27it%27", 0, 0 },
                    new object[] { 2, 2, "Cake", 1, 1577880000, 0, 0, "", 1, 0 }, new object[] { 3, 2, "Balloons", 1, 0, 0, 0, "", 0, 0 },
                    new object[] { 4, 3, "Report", 0, 0, 0, 0, "", 0, 0 }, new object[] { 5, 3, "Old", 0, 0, 0, 0, "", 1, 1 });
            }
        }

        private static void Insert(SQLiteConnection db, string table, params object[][] rows)
        {
            foreach (var row in rows)
            {
                // Values are bound as @p0, @p1 and so on, one per column in row order.
                var insert = new SQLiteCommand("INSERT INTO " + table + " VALUES (" + string.Join(", ", row.Select((value, i) => "@p" + i)) + ")", db);
                for (int i = 0; i < row.Length; i++)
                {
                    insert.Parameters.AddWithValue("@p" + i, row[i]);
                }
                insert.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheOldVersionsDataIsImportedAtLoginAfterItsUserLoggedOut()
        {
            // logged_in: false marks the old user as logged out, which is when the old data may be
            // offered.
            OldVersionData("logged_in: false");
            // The answers given to the App accept the import.
            using (var server = Given.Server())
            using (var app = Given.App(server, new Given.Answers { MigrateWunderlist1 = true }))
            {
                // The account is made directly on the server, so the App's first contact with it
                // is the login, where the import happens.
                app.Clients.WunderClient.Signup(new Account { Email = "ann@example.com", Password = "secret", Name = "Ann" });
                app.Login.Login("ann@example.com", "secret").Wait();
                // Pushing and then fetching sends the imported items and pulls back the server's
                // state.
                app.Sync.PushChanges().Wait();
                app.Sync.Issue(new FetchUpdates()).Wait();

                var workspace = app.Workspace.Workspace;
                // The deleted list is gone, and the two kept lists take positions 10 and 20 in
                // their old order.
                var lists = workspace.TaskLists.Where(l => l != workspace.GetInbox()).OrderBy(l => l.Position).ToList();
                Assert.Equal(new[] { "Work", "Bob's <party>" }, lists.Select(l => l.Title));
                Assert.Equal(new[] { 10.0, 20.0 }, lists.Select(l => l.Position));
                // Only Report remains in Work; the deleted task Old is skipped.
                Assert.Equal(new[] { "Report" }, lists[0].Tasks.Select(t => t.Title));

                var call = workspace.GetInbox().Tasks.Single();
                Assert.Equal("Call", call.Title);
                // The title was decoded but the note keeps its percent-encoding.
                Assert.Equal("Ask about %27it%27", call.Note);
                // Important became starred, and the date became a due date on the local calendar
                // day.
                Assert.True(call.Starred);
                Assert.False(call.IsCompleted);
                Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1893456000).LocalDateTime.Date, call.DueDate);

                var party = lists[1].Tasks.OrderBy(t => t.Position).ToList();
                // Balloons, at position 0, comes before Cake; both are completed.
                Assert.Equal(new[] { "Balloons", "Cake" }, party.Select(t => t.Title));
                Assert.True(party[0].IsCompleted);
                // Cake keeps its done date as CompletedAt, and a date of 0 gives no due date.
                Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1577880000).LocalDateTime, party[1].CompletedAt);
                Assert.Null(party[1].DueDate);

                var client = app.Clients.WunderClient;
                // Both lists, and the inbox task with its note and due date, reached the server.
                Assert.Equal(new[] { "Bob's <party>", "Work" }, client.GetLists().Select(l => l.Title).OrderBy(t => t));
                var stored = client.GetTasks(workspace.GetInbox().RemoteID).Single();
                Assert.Equal(new object[] { "Call", "Ask about %27it%27", call.DueDate }, new object[] { stored.Title, stored.Note, stored.DueDate });
            }
        }

        [Fact]
        public void TheOldVersionsDataIsNotOfferedWhileItsUserIsLoggedIn()
        {
            OldVersionData("logged_in: true");
            var migration = new Wunderlist1Migration(new Wunderlist1Converter(new WorkspaceProvider(Given.NewContext()), new TaskFactory()));
            // With logged_in: true, no offline data is offered.
            Assert.False(migration.HasOfflineData());
        }

        /// <summary>
        /// A stand-in opener (xdg-open, the first program .NET looks for to open an address) alone
        /// on PATH records the address instead of opening a browser; the stand-in server never
        /// takes the payment, so the poll finds the account unpaid.
        /// </summary>
        [Fact]
        public async Task SubscribingOpensTheCheckoutAndTheUnpaidAccountStaysFree()
        {
            // The script writes its first argument, the address, into the opened file.
            string opener = Path.Combine(_folder, "xdg-open"), opened = Path.Combine(_folder, "opened");
            Directory.CreateDirectory(_folder);
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"" + opened + "\"\n");
            // Read and execute for the user only, enough for the shell to run it.
            File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserExecute);
            // PATH holds only this folder, so the opener is looked up there.
            Environment.SetEnvironmentVariable("PATH", _folder);

            using (var server = Given.Server())
            using (var app = Given.App(server))
            {
                app.Signup.Signup("Ann", "ann@example.com", "secret", false).Wait();
                // The proxy implements IClient over the App's own client so that batch calls can
                // be counted.
                var client = DispatchProxy.Create<IClient, CountingClient>();
                ((CountingClient)(object)client).Inner = app.Clients.WunderClient;
                using (var payment = SideTests.Payment(app, server.Environment, new Clients { WunderClient = client }))
                {
                    var products = await payment.GetProductsAsync("EUR");
                    await payment.SubscribeAsync(products[SubscriptionDuration.Yearly], "EUR");
                    // Waits until the script has finished writing, ending with echo's newline, and
                    // until at least one batch call, the payment poll, has returned.
                    Given.Eventually(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n") && ((CountingClient)(object)client).Batches > 0);
                    // The opened address is the payment server's checkout path.
                    Assert.StartsWith(server.Environment.PaymentServer + "/adyen/", File.ReadAllText(opened));
                    // The server never took the payment, so the user is still not pro.
                    Assert.False(app.Settings.User.IsPro);
                }
            }
        }
    }
}
