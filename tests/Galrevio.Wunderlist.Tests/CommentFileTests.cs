/*
 * Runs whole App instances against a stub server that each test instance starts on a free port,
 * and checks how comments, file attachments, realtime messages and avatars move between an App's
 * workspace and the server. Helpers build the state in order: SignedUp creates and registers an
 * App, Pushed waits for the network and pushes a task, and SharedWithBob adds a second account
 * that shares Ann's list and waits for her realtime subscription. Results are read back both from
 * the App's workspace and from the server through the App's own clients or Bob's. Dispose disposes
 * every App and client before the server they talk to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Example;
using Galrevio.Wunderlist.Stubs.WunderServer;
using Xunit;
using DtoTask = Galrevio.Wunderlist.Data.WunderAPI.Dto.Task;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// Comments, file attachments, realtime updates and avatars through the App against the
    /// stand-in server. One App is live at a time (Events.Current is process-wide); the other
    /// user, Bob, is a set of plain clients. The sync changes the workspace on its own threads,
    /// so the tests read it through its locked lookups.
    /// </summary>
    [Collection("Apps")]
    public sealed class CommentFileTests : IDisposable
    {
        /// <summary>
        /// One stub server per test instance, on a port chosen by Given.FreePort.
        /// </summary>
        private readonly StubServer _server = Given.Server();
        /// <summary>
        /// Apps and HTTP clients made during a test; Dispose disposes them ahead of the server.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        /// <summary>
        /// Bob's clients are set only by SharedWithBob and stay null in the other tests.
        /// </summary>
        private Client _bob;
        private ChatterClient _bobChatter;
        private FileClient _bobFiles;

        public void Dispose()
        {
            _disposables.ForEach(d => d.Dispose());
            _server.Dispose();
        }

        private App SignedUp(string name)
        {
            var app = Given.App(_server);
            _disposables.Add(app);
            // Blocks until signup completes; the email is built from the name, so SignedUp("ann")
            // registers the address that a later Login reuses.
            app.Signup.Signup(name, name + "@example.com", "secret", false).Wait();
            return app;
        }

        /// <summary>
        /// A task on a new list, pushed: PushChanges does nothing until the first ping answers.
        /// </summary>
        private static Task Pushed(App app, string title)
        {
            Given.Eventually(() => app.Network.IsAvailable, 5);
            // A fresh list on each call, so tasks pushed by Pushed never share a list.
            var list = new TaskList().ChangeTitle("Team");
            app.Workspace.Workspace.AddTaskList(list);
            var task = Given.NewTask(title);
            list.Tasks.Add(task);
            // Waiting for the push gives the list and task the remote ids that the tests then use
            // with the server clients.
            app.Sync.PushChanges().Wait();
            return task;
        }

        /// <summary>
        /// Ann's App with task "Plan" on a list shared with Bob, once her realtime channel is
        /// subscribed.
        /// </summary>
        private App SharedWithBob(out Task plan)
        {
            var ann = SignedUp("ann");
            plan = Pushed(ann, "Plan");
            // Bob's three clients share this one HTTP client, which takes its system info from
            // Given.Answers and is disposed with the test.
            var http = new CustomHttpClient(new Given.Answers());
            _disposables.Add(http);
            _bob = new Client(http, null) { Server = _server.Environment.WunderServer };
            _bob.Signup(new Account { Email = "bob@example.com", Password = "secret", Name = "bob" });
            _bobChatter = new ChatterClient(http) { Server = _server.Environment.ChatterServer };
            _bobFiles = new FileClient(http) { Server = _server.Environment.FileServer };
            // Ann's client shares her list by email and Bob accepts with the id of the share it
            // returns, so his later tasks and comments land on a list she sees.
            _bob.AcceptShare(ann.Clients.WunderClient.Share(plan.TaskList.RemoteID, new EmailRecipient("bob@example.com")).RemoteID);
            // Ann fetches updates, and the wait then ends only when the server counts exactly one
            // subscriber on her realtime channel, so Bob's later messages reach her.
            ann.Sync.Issue(new FetchUpdates()).Wait();
            Given.Eventually(() => _server.RealtimeSubscribers(ann.Settings.User.RealtimeChannel) == 1, 5);
            return ann;
        }


        private static Comment Written(App app, Task task, string text)
        {
            var comment = new Comment { TaskId = task.LocalID, Text = text };
            app.Workspace.Workspace.Comments.Add(comment);
            // Publishing on the process-wide Events.Current is what starts the comment's sync, as
            // the first test shows.
            Events.Current.Publish(new CommentCreated(comment));
            return comment;
        }

        [Fact]
        public async System.Threading.Tasks.Task ACommentReachesTheServerAtOnceOrOnceItsTaskIsSynced()
        {
            var ann = SignedUp("ann");
            var plan = Pushed(ann, "Plan");
            // Call is added locally but never pushed, so it has no remote id when its comment is
            // written.
            var call = Given.NewTask("Call");
            plan.TaskList.Tasks.Add(call);

            var comment = Written(ann, plan, "Tomorrow?");
            var waiting = Written(ann, call, "Who?");

            Given.Eventually(() => comment.State == CommentSyncState.Synced, 5);
            var stored = (await ann.Clients.ChatterClient.GetCommentsAsync(plan.RemoteID)).Single();
            // The server copy keeps the comment's remote id, text and local id.
            Assert.Equal(new[] { comment.RemoteID, "Tomorrow?", comment.LocalID }, new[] { stored.Id, stored.Text, stored.LocalId });
            // A comment on a task the server does not know yet ends as SyncedButFailed.
            Assert.Equal(CommentSyncState.SyncedButFailed, waiting.State);

            await ann.Sync.PushChanges();
            await ann.Sync.Issue(new FetchUpdates());
            // Once Call is pushed and updates are fetched, the waiting comment is sent and reaches
            // Synced.
            Given.Eventually(() => waiting.State == CommentSyncState.Synced, 5);
            Assert.Equal(waiting.RemoteID, (await ann.Clients.ChatterClient.GetCommentsAsync(call.RemoteID)).Single().Id);
        }

        [Fact]
        public async System.Threading.Tasks.Task CommentsOfAnotherUserArriveWithTheirUnreadCountAndANotification()
        {
            Task plan;
            var ann = SharedWithBob(out plan);

            // Bob's comments on his new task come through realtime before polling brings the task.
            var call = _bob.CreateTask(plan.TaskList.RemoteID, new DtoTask { Title = "Call" });
            await _bobChatter.SendCommentAsync(call.RemoteID, new CommentRequest("Call me", "b1", DateTime.Now));
            await _bobChatter.SendCommentAsync(call.RemoteID, new CommentRequest("Please", "b2", DateTime.Now));
            var comments = ann.Workspace.Workspace.Comments;
            // Realtime adds comments on a sync thread, so the count is taken under the
            // collection's SyncRoot; until the task itself arrives, the comments refer to it by
            // its remote id.
            Given.Eventually(() => { lock (((ICollection)comments).SyncRoot) return comments.Count(c => c.TaskId == call.RemoteID) == 2; }, 5);
            // Polling now brings Bob's task itself, which takes the unread count of the comments
            // already there.
            await ann.Sync.Issue(new FetchUpdates());

            Assert.Equal(2, ann.Workspace.Workspace.TaskByRemoteID(call.RemoteID).UnreadCommentsCount);
            // Comments from another user also leave one injected notification carrying the task's
            // remote id and title.
            var notification = ann.Workspace.Workspace.Notifications.Single(n => n.ResourceType == Notification.InjectedCommentResourceType);
            Assert.Equal(new[] { call.RemoteID, "Call" }, new[] { notification.ResourceID, notification.Message });
        }

        [Fact]
        public async System.Threading.Tasks.Task OlderCommentsPageInTwentyFiveAtATime()
        {
            var ann = SignedUp("ann");
            var plan = Pushed(ann, "Plan");
            var texts = Enumerable.Range(1, 30).Select(i => "Comment " + i).ToArray();
            // Thirty comments are written straight to the server, bypassing Ann's workspace.
            await ann.Clients.ChatterClient.SendCommentsAsync(plan.RemoteID, new MultiCommentRequest(texts.Select(t => new CommentRequest(t, t, DateTime.Now)).ToArray()));

            // The first fetch brings one page, 25 of the 30, and leaves CommentsLoaded false.
            await ann.CommentSync.FetchComments(plan);
            Assert.Equal(25, ann.Workspace.Workspace.CommentsFor(plan).Count());
            Assert.False(plan.CommentsLoaded);

            // The second fetch brings the remaining five; sorted by remote id, all thirty match
            // the sent texts in order, and CommentsLoaded turns true.
            await ann.CommentSync.FetchComments(plan);
            Assert.Equal(texts, ann.Workspace.Workspace.CommentsFor(plan).OrderBy(c => c.RemoteID).Select(c => c.Text));
            Assert.True(plan.CommentsLoaded);
        }

        [Fact]
        public async System.Threading.Tasks.Task AFileUploadsDownloadsOnASecondDeviceAndDeletes()
        {
            // Over 10 MB, so the upload goes in parts.
            var bytes = new byte[10 * 1024 * 1024 + 1];
            // A seeded generator fills the bytes, so every run uploads the same content.
            new Random(1).NextBytes(bytes);
            var first = SignedUp("ann");
            var uploaded = await first.Files.CreateAndUploadFileAttachment(Pushed(first, "Shop"), "photo.jpg", "image/jpeg", bytes.Length, new MemoryStream(bytes));
            // The uploading device already holds the content, so its copy counts as downloaded.
            Assert.Equal(FileAttachmentState.Downloaded, uploaded.State);
            // Taken out of the list before disposing, so Dispose does not dispose it a second
            // time.
            _disposables.Remove(first);
            first.Dispose();

            var second = Given.App(_server);
            _disposables.Add(second);
            // A second App on the same account, with its own fresh data context, so the file can
            // only come from the server.
            await second.Login.Login("ann@example.com", "secret");
            FileAttachment file = null;
            // Sync on the second device brings the attachment's record; the loop keeps the record
            // it finds.
            Given.Eventually(() => (file = second.Workspace.Workspace.FileByRemoteID(uploaded.RemoteID)) != null, 5);
            await second.Files.DownloadAttachmentAsync(file, CancellationToken.None);
            // The bytes at the store's local path must equal what was uploaded, with all parts
            // joined.
            Assert.Equal(bytes, File.ReadAllBytes(new FileAttachmentStore(second.Storage).GetLocalPath(file)));

            // Deleting on this device must remove the record here and the attachment on the
            // server.
            second.Files.DeleteAttachment(file);
            Given.Eventually(() => second.Workspace.Workspace.FileByRemoteID(file.RemoteID) == null, 5);
            Assert.Null(await second.Clients.FileClient.GetAttachmentAsync(file.RemoteID));
        }

        [Fact]
        public async System.Threading.Tasks.Task AFileAndACommentFromAnotherDeviceArriveThroughRealtime()
        {
            Task plan;
            var ann = SharedWithBob(out plan);

            await _bobChatter.SendCommentAsync(plan.RemoteID, new CommentRequest("Done?", "b1", DateTime.Now));
            // The size 5 is the byte length of the UTF-8 text Notes, which is uploaded next.
            var file = await _bobFiles.CreateAttachmentAsync(plan.RemoteID, "b2", "notes.txt", 5, "text/plain", CancellationToken.None);
            await _bobFiles.UploadAttachmentAsync(file, new MemoryStream(Encoding.UTF8.GetBytes("Notes")), null, CancellationToken.None);

            // Realtime alone brings both: one unread comment on Plan and the file's record in
            // state Clean.
            Given.Eventually(() => plan.UnreadCommentsCount == 1 && ann.Workspace.Workspace.FileByRemoteID(file.Id)?.State == FileAttachmentState.Clean, 5);
            Assert.Equal("Done?", ann.Workspace.Workspace.CommentsFor(plan).Single().Text);
            Assert.Equal("notes.txt", ann.Workspace.Workspace.FileByRemoteID(file.Id).Name);
        }

        [Fact]
        public async System.Threading.Tasks.Task AUsersAvatarDownloadsIntoTheDataFolder()
        {
            var ann = SignedUp("ann");
            string id = ann.Settings.User.RemoteID;

            // Started but not awaited, so the 128 and 64 sizes download at the same time.
            var large = ann.Avatars.DownloadFromWunderApi(id, _server.BaseUrl + "/" + id + "/avatar", SupportedAvatarSize.Size128);
            string path = await ann.Avatars.DownloadFromWunderApi(id, _server.BaseUrl + "/" + id + "/avatar", SupportedAvatarSize.Size64);

            // Each size gets its own file.
            Assert.NotEqual(path, await large);
            // The file sits directly in the data folder with a .png extension.
            Assert.Equal(Path.Combine(ann.Data.GetDataFolder(), Path.GetFileNameWithoutExtension(path) + ".png"), path);
            // The first four bytes are the PNG signature, so image data was written.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(path).Take(4));
        }

        [Fact]
        public async System.Threading.Tasks.Task TheDownloadAndTheUploadOfAFileGoneFromTheServerFail()
        {
            var ann = SignedUp("ann");
            var plan = Pushed(ann, "Plan");
            // One attachment is created and uploaded straight through the file client, and
            // FetchFilesForTask then brings it into Ann's workspace; the other goes through the
            // App's own upload.
            var created = await ann.Clients.FileClient.CreateAttachmentAsync(plan.RemoteID, "x1", "old.txt", 3, "text/plain", CancellationToken.None);
            await ann.Clients.FileClient.UploadAttachmentAsync(created, new MemoryStream(new byte[3]), null, CancellationToken.None);
            await ann.FileSync.FetchFilesForTask(plan.RemoteID);
            var file = ann.Workspace.Workspace.FileByRemoteID(created.Id);
            var uploaded = await ann.Files.CreateAndUploadFileAttachment(plan, "a.txt", "text/plain", 3, new MemoryStream(new byte[] { 1, 2, 3 }));
            // Both attachments are then removed on the server only, leaving Ann's records behind.
            await ann.Clients.FileClient.RemoveAttachmentAsync(created.Id);
            await ann.Clients.FileClient.RemoveAttachmentAsync(uploaded.RemoteID);

            // An expired read address makes the download ask the server for the file first.
            file.ReadAddressExpiresAt = DateTime.MinValue;
            await Assert.ThrowsAsync<FileDownloadException>(() => ann.Files.DownloadAttachmentAsync(file, CancellationToken.None));
            // After the failure the file goes back to waiting for download.
            Assert.Equal(FileAttachmentState.WaitingForDownload, file.State);
            // Uploading a file the server no longer has throws FileNotFoundException and leaves it
            // waiting for upload.
            await Assert.ThrowsAsync<FileNotFoundException>(() => ann.Files.UploadAttachmentAsync(uploaded));
            Assert.Equal(FileAttachmentState.WaitingForUpload, uploaded.State);
        }
    }
}
