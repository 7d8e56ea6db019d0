using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Task = System.Threading.Tasks.Task;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Data.Payment;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;
using Galrevio.Wunderlist.Stubs.WunderServer;
using Xunit;
using DtoTask = Galrevio.Wunderlist.Data.WunderAPI.Dto.Task;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// The real 012/011 clients against the stand-in server, one server per test on a free port.
    /// </summary>
    public sealed class ServerClientTests : IDisposable
    {
        private readonly StubServer _server;
        private readonly WunderEnvironment _env;

        public ServerClientTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = StubServer.Start(port);
            _env = _server.Environment;
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private Client NewClient(out CustomHttpClient http)
        {
            http = new CustomHttpClient(null);
            return new Client(http, null) { Server = _env.WunderServer };
        }

        private Client SignUp(string name, out UserResponse user, out CustomHttpClient http)
        {
            var client = NewClient(out http);
            user = client.Signup(new Account { Email = name + "@example.com", Password = "secret", Name = name });
            return client;
        }

        [Fact]
        public void SignupThenLogin()
        {
            CustomHttpClient http;
            UserResponse ann;
            SignUp("ann", out ann, out http);

            var client = NewClient(out http);
            var login = client.Login("ann@example.com", "secret");

            Assert.Equal(ann.ID, login.ID);
            Assert.NotEqual(ann.Token, login.Token);
            Assert.Equal("top", login.Settings["new_task_location"]);
            Assert.Equal("ann", client.GetUser().Name);
        }

        [Fact]
        public void RejectedLoginAndUnknownAccountRaiseApiErrors()
        {
            CustomHttpClient http;
            UserResponse ann;
            SignUp("ann", out ann, out http);

            var error = Assert.Throws<ApiErrorException>(() => NewClient(out http).Login("ann@example.com", "wrong"));
            Assert.True(error.IsUnauthorizedOrForbidden());
            Assert.Equal(Translations.api_error_access_denied_incorrect_credentials, error.Message);
            Assert.Equal(HttpStatusCode.NotFound, Assert.Throws<ApiErrorException>(() => NewClient(out http).ForgotPassword("bob@example.com")).Status);
        }

        [Fact]
        public void ListsAndTasksGoThroughBatchesAndSinceFetchesReturnOnlyChanges()
        {
            CustomHttpClient http;
            UserResponse ann;
            var client = SignUp("ann", out ann, out http);

            var created = client.Batch(new Batch(new BatchOperation[]
            {
                new CreateListBatchOperation(new List { Title = "Work", LocalIdentifier = "local-list" }),
                new CreateTaskBatchOperation(new DtoTask { Title = "Write", ListID = "local-list", LocalIdentifier = "local-task" }),
                new CreateReminderBatchOperation("local-task", new Dictionary<string, object> { { "date", DateTime.UtcNow.AddDays(1) } })
            }));
            Assert.All(created.Results, r => Assert.Equal(HttpStatusCode.Created, r.Status));
            var task = (TaskResponse)created.Results[1].Body.ToConcreteBody();

            var update = client.FetchUpdates(new LastFetched());
            Assert.Equal("Work", update.Lists.Single().Title);
            Assert.Equal(update.Lists[0].RemoteID, update.Tasks.Single().ListID);
            Assert.Equal(task.RemoteID, update.Reminders.Single().TaskID);

            client.Batch(new Batch(new TaskTitleBatchOperation(task.RemoteID, "Rewrite")));
            var changes = client.FetchUpdates(update.LastFetched);
            Assert.Empty(changes.Lists);
            Assert.Equal("Rewrite", changes.Tasks.Single().Title);

            client.Batch(new Batch(new DeleteBatchOperation(task.RemoteID)));
            Assert.NotNull(client.FetchUpdates(changes.LastFetched).Tasks.Single().DeletedAt);
        }

        [Fact]
        public void AnAcceptedShareLetsTheMemberIn()
        {
            CustomHttpClient http;
            UserResponse ann, bob;
            var owner = SignUp("ann", out ann, out http);
            var member = SignUp("bob", out bob, out http);
            var list = owner.CreateList(new List { Title = "Shopping" });
            owner.CreateTask(list.RemoteID, new DtoTask { Title = "Milk" });

            var share = owner.Share(list.RemoteID, new EmailRecipient(bob.Email));
            Assert.Throws<ApiErrorException>(() => member.GetTasks(list.RemoteID));
            var invitation = member.FetchUpdates(new LastFetched());
            Assert.Equal("share:created", invitation.Events.Single().Trigger);
            Assert.Equal(share.RemoteID, invitation.Events[0].ResourceID);
            Assert.Null(invitation.Shares.Single().AcceptedAt);

            member.AcceptShare(share.RemoteID);
            Assert.Equal("Milk", member.GetTasks(list.RemoteID).Single().Title);
            Assert.Equal("ann", member.GetFriends().Single().Name);

            member.UnShare(share.RemoteID);
            Assert.Throws<ApiErrorException>(() => member.ReadList(list.RemoteID));
        }

        [Fact]
        public async Task FilesMakeTheRoundTrip()
        {
            CustomHttpClient http;
            UserResponse ann;
            var task = SignUp("ann", out ann, out http).CreateTask(null, new DtoTask { Title = "With files" });
            var files = new FileClient(http) { Server = _env.FileServer };

            // One single upload and one in parts (over 10 MB).
            foreach (var size in new[] { 1000, 10 * 1024 * 1024 + 1 })
            {
                var bytes = new byte[size];
                new Random(size).NextBytes(bytes);
                var file = await files.CreateAttachmentAsync(task.RemoteID, "local-" + size, "a.bin", size, "application/octet-stream", CancellationToken.None);
                await files.UploadAttachmentAsync(file, new MemoryStream(bytes), null, CancellationToken.None);
                var stored = (await files.GetAttachmentsAsync(task.RemoteID)).Single(f => f.Id == file.Id);
                Assert.Equal(2, stored.State);

                var download = new MemoryStream();
                download.Write(bytes, 0, 10);
                await files.DownloadAttachmentAsync(stored.Read.Address, download, null, CancellationToken.None);
                Assert.Equal(bytes, download.ToArray());

                await files.RemoveAttachmentAsync(file.Id);
                Assert.Null(await files.GetAttachmentAsync(file.Id));
            }
            var all = await files.GetAttachmentsAsync();
            Assert.Empty(all.FileResponses);
            var changes = await files.GetChangesetsAsync(null);
            Assert.Equal(all.LastChangeId, changes.Last().Id);
            Assert.Equal(new[] { "create", "update", "delete" }, changes.Take(3).Select(c => c.Verb));
        }

        [Fact]
        public async Task CommentsMakeTheRoundTrip()
        {
            CustomHttpClient http, bobHttp;
            UserResponse ann, bob;
            var owner = SignUp("ann", out ann, out http);
            var member = SignUp("bob", out bob, out bobHttp);
            var list = owner.CreateList(new List { Title = "Talk" });
            var task = owner.CreateTask(list.RemoteID, new DtoTask { Title = "Discuss" });
            member.AcceptShare(owner.Share(list.RemoteID, new EmailRecipient(bob.Email)).RemoteID);
            var chatter = new ChatterClient(http) { Server = _env.ChatterServer };
            var bobChatter = new ChatterClient(bobHttp) { Server = _env.ChatterServer };

            var first = await chatter.SendCommentAsync(task.RemoteID, new CommentRequest("One", "c1", DateTime.Now));
            var sent = await chatter.SendCommentsAsync(task.RemoteID, new MultiCommentRequest(new[] { new CommentRequest("Two", "c2", DateTime.Now), new CommentRequest("Three", "c3", DateTime.Now) }));
            Assert.All(sent.Items, i => Assert.True(i.Created));

            var page = await bobChatter.GetCommentsAsync(task.RemoteID, null);
            Assert.Equal(new[] { "Three", "Two", "One" }, page.Select(c => c.Text));
            Assert.Equal(first.Id, (await bobChatter.GetCommentsAsync(task.RemoteID, page[1].Id)).Single().Id);
            Assert.Equal(3, (await bobChatter.GetRecentCommentsAsync()).Length);
            Assert.Equal(3, (await bobChatter.GetOverviewAsync(list.RemoteID)).Overview.Single().UnreadCount);
            await bobChatter.MarkAsRead(task.RemoteID);
            var overview = await bobChatter.GetOverviewAsync();
            Assert.Equal(0, overview.Overview.Single().UnreadCount);
            Assert.Equal(overview.LastChangeId, (await bobChatter.GetChangesetsAsync(null)).Last().Id);
        }

        [Fact]
        public void ProductsAreListedButNothingIsPaid()
        {
            CustomHttpClient http;
            UserResponse ann;
            var client = SignUp("ann", out ann, out http);
            var payment = new PaymentClient(http, _env);

            var products = payment.GetProducts("EUR").ToList();
            Assert.Contains(products, p => p.Memberships == 1);
            Assert.Contains(products, p => p.Memberships > 1);
            Assert.StartsWith(_env.PaymentServer + "/adyen/", payment.GetPaymentUri(products[0], "EUR"));
            payment.CancelSubscription();
            Assert.Null(client.GetUser().Product);
        }
    }
}
