/*
 * Runs whole user flows through App instances wired to a StubServer that each test class instance
 * starts. The flows are signup, login on a second device, refused credentials, account changes,
 * both kinds of logout, pushing local edits, changes arriving through polling, list sharing, a
 * forced resync, a data-version upgrade and a rejected token. Every App made through NewApp is
 * kept in _apps so that Dispose can shut them down before the server. Most tests change data on
 * one App, push or sync it, then log a fresh App into the same account and read back what the
 * server holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;
using Galrevio.Wunderlist.Example;
using Galrevio.Wunderlist.Stubs.WunderServer;
using Xunit;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// Accounts and sync through the clients joined as the example joins them, against the
    /// stand-in server.
    /// </summary>
    [Collection("Apps")]
    public sealed class SyncTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server.
        /// </summary>
        private readonly StubServer _server = Given.Server();
        private readonly List<App> _apps = new List<App>();

        /// <summary>
        /// The apps are disposed before the server they talk to.
        /// </summary>
        public void Dispose()
        {
            _apps.ForEach(app => app.Dispose());
            _server.Dispose();
        }

        private App NewApp(WunderEnvironment environment = null)
        {
            var app = Given.App(_server, environment: environment);
            _apps.Add(app);
            return app;
        }

        /// <summary>
        /// Signs up with the address formed from the name and the password "secret"; LoggedIn and
        /// the login tests depend on both.
        /// </summary>
        private App SignedUp(string name)
        {
            var app = NewApp();
            app.Signup.Signup(name, name + "@example.com", "secret", false).Wait();
            return app;
        }

        /// <summary>
        /// Pushing first sends local edits to the server before FetchUpdates pulls its state back.
        /// In the other order, a fetch could return data that does not yet include them.
        /// </summary>
        private static void Sync(App app)
        {
            app.Sync.PushChanges().Wait();
            app.Sync.Issue(new FetchUpdates()).Wait();
        }

        private static TaskList List(App app, string title)
        {
            // Deleted lists can stay in the collection, so they are filtered out. SingleOrDefault
            // gives null when nothing matches, which the tests use to assert a list is gone, and
            // it throws if two lists match.
            return app.Workspace.Workspace.TaskLists.SingleOrDefault(l => l.Title == title && !l.IsDeleted);
        }


        [Fact]
        public void SignupThenLoginOnAnotherDeviceBringsTheData()
        {
            var first = SignedUp("ann");
            var list = new TaskList().ChangeTitle("Groceries");
            first.Workspace.Workspace.AddTaskList(list);
            list.Tasks.Add(Given.NewTask("Milk"));
            first.Sync.PushChanges().Wait();
            ((IBatch)first.Clients.WunderClient).Batch(new Batch(new DueDateBatchOperation(list.Tasks.Single().RemoteID, new DateTime(2030, 1, 2))));

            var second = NewApp();
            LoginResult result = second.Login.Login("ann@example.com", "secret").Result;
            // The assertions below expect the data from the first device to be present after this
            // EmptyRequest round.
            second.Sync.Issue(new EmptyRequest()).Wait();

            Assert.Equal("ann", result.Name);
            Assert.Equal(first.Settings.User.RemoteID, second.Settings.User.RemoteID);
            Assert.Equal("Milk", List(second, "Groceries").Tasks.Single().Title);
            Assert.Equal(new DateTime(2030, 1, 2), List(second, "Groceries").Tasks.Single().DueDate);
            // A list titled Work is expected as well, although this test never creates one.
            Assert.NotNull(List(second, "Work"));
        }
    

        /// <summary>
        /// Waiting wraps a failure in AggregateException. The inner exception must be a
        /// BusinessException, and its message is returned for comparison with Translations strings.
        /// </summary>
        private static string Refusal(System.Threading.Tasks.Task task)
        {
            var error = Assert.Throws<AggregateException>(() => task.Wait());
            return Assert.IsAssignableFrom<BusinessException>(error.InnerException).Message;
        }

        [Fact]
        public void WrongPasswordAndUnknownAccountAreRefused()
        {
            SignedUp("bob");
            var other = NewApp();

            Assert.Equal(Translations.api_error_access_denied_incorrect_credentials, Refusal(other.Login.Login("bob@example.com", "wrong")));
            // A refused login leaves no auth token behind.
            Assert.True(string.IsNullOrEmpty(other.Settings.User.AuthToken));
            Assert.Equal(Translations.api_error_account_doesnt_exist, Refusal(other.ForgotPassword.RequestForgotPasswordEmail("nobody@example.com")));
            // For a known account the same request completes without throwing.
            other.ForgotPassword.RequestForgotPasswordEmail("bob@example.com").Wait();
        }

        [Fact]
        public void AccountChangesReachTheServer()
        {
            var app = SignedUp("cy");
            Assert.False(app.Newsletter.HasNewsletterSubscriptionAsync().Result);
            // An App pointed at a port from Given.FreePort is still expected to answer false
            // rather than throw.
            Assert.False(NewApp(StubServer.CreateEnvironment("http://127.0.0.1:" + Given.FreePort())).Newsletter.HasNewsletterSubscriptionAsync().Result);
            app.Newsletter.SubscribeToNewsletterAsync().Wait();
            Assert.True(app.Newsletter.HasNewsletterSubscriptionAsync().Result);

            app.Settings.User.Name = "Cyrus";
            // Both account calls take the current password, which is why the later login uses
            // secret2 with the new address.
            app.Account.UpdateEmail("secret", "cyrus@example.com").Wait();
            app.Account.UpdatePassword("secret", "secret2").Wait();
            Sync(app);
            // After a full sync nothing is left pending, including the locally changed name.
            Assert.False(app.UnsyncedItems.HasUnsyncedItems());

            var other = NewApp();
            Assert.Equal("Cyrus", other.Login.Login("cyrus@example.com", "secret2").Result.Name);

            app.DeleteAccount.DeleteAccountAsync("secret2").Wait();
            // Once the account is deleted, the login with its last credentials must be refused.
            Assert.NotNull(Refusal(NewApp().Login.Login("cyrus@example.com", "secret2")));
        }

        [Fact]
        public void LogoutWipesOrKeepsTheDataAndTryingNeedsNoAccount()
        {
            var app = SignedUp("dee");
            var storage = app.Storage;
            // A file is created through storage so the wipe below can be checked against it.
            storage.CreateAsync("note.txt").Result.Dispose();

            // Keeping the data clears the token but leaves the lists in place.
            app.Login.LogoutAndKeepData();
            Assert.True(string.IsNullOrEmpty(app.Settings.User.AuthToken));
            Assert.NotNull(List(app, "Work"));

            app.Login.Login("dee@example.com", "secret").Wait();
            app.Sync.Issue(new EmptyRequest()).Wait();
            // Wiping leaves a single list, clears the user's RemoteID and deletes the files in
            // storage.
            app.Login.LogoutAndWipe();
            Assert.Single(app.Workspace.Workspace.TaskLists);
            Assert.Null(app.Settings.User.RemoteID);
            Assert.False(storage.ExistsAsync("note.txt").Result);

            // Trying without an account marks the user unregistered and brings back a Work list.
            app.Login.TryWunderlist();
            Assert.True(app.Settings.User.Unregistered);
            Assert.NotNull(List(app, "Work"));
        }
    

        /// <summary>
        /// The add happens under the collection's SyncRoot, so it cannot interleave with other code
        /// that locks the same root.
        /// </summary>
        private static Task AddTask(TaskList list, string title)
        {
            var task = Given.NewTask(title);
            lock (list.Tasks.SyncRoot)
            {
                list.Tasks.Add(task);
            }
            return task;
        }

        /// <summary>
        /// Fetching right after login fills the workspace with the account's server data before the
        /// test reads it.
        /// </summary>
        private App LoggedIn(string name, WunderEnvironment environment = null)
        {
            var app = NewApp(environment);
            app.Login.Login(name + "@example.com", "secret").Wait();
            app.Sync.Issue(new FetchUpdates()).Wait();
            return app;
        }

        [Fact]
        public void LocalCreatesEditsAndDeletesArePushed()
        {
            var first = SignedUp("eve");
            var list = new TaskList().ChangeTitle("Trip");
            first.Workspace.Workspace.AddTaskList(list);
            var pack = AddTask(list, "Pack");
            pack.Subtasks.Add(Given.NewTask("Socks"));
            pack.SetCurrentReminder(new DateTime(2031, 1, 1, 8, 0, 0));
            var book = AddTask(list, "Book");
            // Drop is pushed first so that its later delete has to reach the server as a delete,
            // not just vanish locally.
            AddTask(list, "Drop");
            first.Sync.PushChanges().Wait();

            list.ChangeTitle("Journey");
            book.Complete();
            pack.Subtasks.Single().ChangeTitle("Warm socks");
            pack.SetCurrentReminder(new DateTime(2031, 1, 2, 8, 0, 0));
            // A deleted task can stay in the list marked IsDeleted, which is why the check below
            // filters on it.
            list.Tasks.Single(t => t.Title == "Drop").Delete();
            first.Sync.PushChanges().Wait();
            Assert.False(first.UnsyncedItems.HasUnsyncedItems());

            var second = LoggedIn("eve");
            var journey = List(second, "Journey");
            // Titles are sorted so the comparison does not depend on the order the server returns
            // tasks in.
            Assert.Equal(new[] { "Book", "Pack" }, journey.Tasks.Where(t => !t.IsDeleted).Select(t => t.Title).OrderBy(t => t));
            Assert.True(journey.Tasks.Single(t => t.Title == "Book").IsCompleted);
            var packed = journey.Tasks.Single(t => t.Title == "Pack");
            Assert.Equal("Warm socks", packed.Subtasks.Single().Title);
            Assert.Equal(new DateTime(2031, 1, 2, 8, 0, 0), packed.CurrentReminder);
        }

        [Fact]
        public void AnotherDevicesChangesArriveThroughTheTriggers()
        {
            var first = SignedUp("fay");
            var list = new TaskList().ChangeTitle("Home");
            first.Workspace.Workspace.AddTaskList(list);
            var task = AddTask(list, "Paint");
            first.Sync.PushChanges().Wait();
            var environment = _server.Environment;
            // A short polling interval lets the second app notice server changes within
            // Given.Eventually's wait.
            environment.PollingInterval = 1;
            var second = LoggedIn("fay", environment);
            // The tasks fingerprint after login is kept, and the wait below also requires it to
            // change.
            string tasksFingerprint = second.Settings.SyncSettings.Fingerprints.Tasks;
            Assert.NotNull(tasksFingerprint);

            // No push is called here, so the change has to travel through the apps' own triggers.
            task.ChangeTitle("Paint the door");

            Given.Eventually(() => List(second, "Home").Tasks.Single().Title == "Paint the door"
                && tasksFingerprint != second.Settings.SyncSettings.Fingerprints.Tasks);
            // Exactly two lists, Home and the inbox, guard against polling adding a duplicate Home
            // list.
            Assert.Equal(2, second.Workspace.Workspace.TaskLists.Count(l => l.Title == "Home" || l.IsInbox));
        }
    

        /// <summary>
        /// Picks the share addressed to this app's user that is still unaccepted. Single throws if
        /// there is none or more than one.
        /// </summary>
        private static string ShareTo(App app)
        {
            return app.Workspace.Workspace.Shares.Single(share => share.RecipientID == app.Settings.User.RemoteID && share.AcceptedAt == null).RemoteID;
        }

        [Fact]
        public void ListsAreSharedAcceptedDeclinedLeftAndMembersRemoved()
        {
            var owner = SignedUp("gus");
            var joe = SignedUp("joe");
            var kim = SignedUp("kim");
            var list = new TaskList().ChangeTitle("Party");
            owner.Workspace.Workspace.AddTaskList(list);
            AddTask(list, "Cake");
            Sync(owner);

            owner.Sharing.InviteAsync(list, new Provider("joe@example.com", Provider.ProviderType.Email), "").Wait();
            owner.Sharing.InviteAsync(list, new Provider("kim@example.com", Provider.ProviderType.Email), "").Wait();
            // An invite to an empty address is refused with the no-such-user message.
            Assert.Equal(Translations.api_error_not_found_no_such_user, Refusal(owner.Sharing.InviteAsync(list, new Provider("", Provider.ProviderType.Email), "")));
            Sync(joe);
            Sync(kim);
            // An invitation alone does not bring the list; only the notification marked as an open
            // invitation appears.
            Assert.Null(List(joe, "Party"));
            Assert.True(joe.Workspace.Workspace.Notifications.Single(n => n.TriggerType == NotificationTriggers.ShareCreated).IsOpenInvitation);

            joe.Sharing.AcceptAsync(ShareTo(joe)).Wait();
            joe.Sync.Issue(new FetchUpdates()).Wait();
            Assert.Equal("Cake", List(joe, "Party").Tasks.Single().Title);
            // The decline goes straight through WunderClient instead of the Sharing service.
            kim.Clients.WunderClient.DeclineShare(ShareTo(kim));
            Sync(owner);
            // Two members are expected: the owner and the invitee who accepted. The decline leaves
            // no member entry.
            Assert.Equal(2, list.Members.Count);

            joe.Sharing.LeaveAync(List(joe, "Party")).Wait();
            Assert.Null(List(joe, "Party"));
            Sync(owner);
            // Once the only other member has left, the list no longer counts as shared.
            Assert.False(list.IsShared);

            owner.Sharing.InviteAsync(list, new Provider("kim@example.com", Provider.ProviderType.Email), "").Wait();
            Sync(kim);
            kim.Sharing.AcceptAsync(ShareTo(kim)).Wait();
            Sync(owner);
            // A member's ID equals that user's RemoteID.
            Membership member = list.Members.Single(m => m.ID == kim.Settings.User.RemoteID);
            owner.Sharing.RemoveMemberAsync(list, member).Wait();
            Sync(kim);
            // After the sync, the removed member no longer has the list.
            Assert.Null(List(kim, "Party"));
        }

        [Fact]
        public void ForcedResyncFetchesEverythingAgain()
        {
            var app = SignedUp("hal");
            var list = new TaskList().ChangeTitle("Notes");
            app.Workspace.Workspace.AddTaskList(list);
            AddTask(list, "Idea");
            // This list is built before the sync but added after it, so it is never pushed.
            var local = new TaskList().ChangeTitle("Unsent");
            Sync(app);
            app.Workspace.Workspace.AddTaskList(local);
            // A list view that takes its time over each change, as a UI's does.
            ((INotifyCollectionChanged)app.Workspace.Workspace.TaskLists).CollectionChanged += (sender, e) => Thread.Sleep(50);

            // Run returns with the synced list already gone and the unpushed one kept. The
            // refetched list arrives later, hence the wait.
            app.Resync.Run();
            Assert.Null(List(app, "Notes"));
            Assert.NotNull(List(app, "Unsent"));

            Given.Eventually(() => List(app, "Notes") != null && List(app, "Notes").Tasks.Any());
            Assert.Equal("Idea", List(app, "Notes").Tasks.Single().Title);
        }

        [Fact]
        public void UpgradingPastADataVersionFetchesTheTasksAgain()
        {
            var app = SignedUp("ida");
            Sync(app);
            var inbox = app.Workspace.Workspace.GetInbox();
            AddTask(inbox, "Old");
            app.Sync.PushChanges().Wait();
            // With no pending local edits, ApplyValues overwrites the title locally only, leaving
            // the server's copy unchanged.
            inbox.Tasks.Single().ApplyValues(new Dictionary<string, object> { { "id", inbox.Tasks.Single().RemoteID }, { "title", "Stale" } });
            // An older data version makes Synchronize expected to fetch the tasks again, which
            // restores the server title and stores version 2.1.0.0.
            app.Data.Store.DataVersion = "2.0.0";

            app.Sync.Synchronize();

            Given.Eventually(() => inbox.Tasks.Single().Title == "Old" && app.Data.Store.DataVersion == "2.1.0.0");
        }

        [Fact]
        public void A401DuringSyncLogsTheUserOut()
        {
            var app = SignedUp("jay");
            var other = LoggedIn("jay");
            // Changing the password on the other device is expected to make the next request from
            // the first app fail with 401, after which its token is cleared.
            other.Account.UpdatePassword("secret", "secret2").Wait();

            app.Sync.Issue(new FetchUpdates()).Wait();

            Assert.True(string.IsNullOrEmpty(app.Settings.User.AuthToken));
        }
    }
}
