/*
 * Checks the local store end to end. A store built in memory is saved through a serializer into
 * Wunderlist.dat and read back through a fresh context. A file in the older inbox layout is loaded
 * and its inbox checked. The storage provider's file operations are run against the data folder. A
 * task's journal is walked through local edits, incoming server values, handing changes out,
 * cancelling and committing. Because JournalingActive is a static flag, these tests share one
 * process-wide setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;
using Xunit;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// Journaling is switched on process-wide by the first store load, so these run one at a time.
    /// </summary>
    [Collection("Journal")]
    public class StoreTests
    {
        /// <summary>
        /// The theory runs once with the plain XML serializer and once with the gzip-compressed
        /// one, and the same assertions must hold for both.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StoreSavesAndLoadsBackWithTheTokenEncrypted(bool compressed)
        {
            string folder = Given.NewFolder();
            IStoreSerializer serializer = compressed ? new CompressedXmlStoreSerializer() : new XmlStoreSerializer();
            var context = Given.NewContext(folder, serializer);
            IStore store = context.Store;
            store.User.Name = "Ann";
            store.User.AuthToken = "secret-token-123";
            var list = new TaskList().ChangeTitle("Work");
            store.Workspace.AddTaskList(list);
            var task = Given.NewTask("Report");
            list.Tasks.Add(task);
            task.Subtasks.Add(Given.NewTask("Draft"));
            task.SetCurrentReminder(new DateTime(2030, 1, 2, 9, 0, 0));
            store.Workspace.GetInbox().Tasks.Add(Given.NewTask("Call"));
            // The attachment is saved as WaitingForUpload, yet the reload below expects Pending,
            // so the state is expected to change between save and load.
            store.Workspace.InsertFile(0, new FileAttachment(FileAttachmentState.WaitingForUpload) { TaskId = task.LocalID });
            context.SaveAsync().Wait();

            using (Stream file = File.OpenRead(Path.Combine(folder, "Wunderlist.dat")))
            {
                // The compressed serializer writes gzip, so the bytes are decompressed before the
                // text search; read raw, the user name check would fail.
                string onDisk = new StreamReader(compressed ? new GZipStream(file, CompressionMode.Decompress) : file).ReadToEnd();
                Assert.Contains("Ann", onDisk);
                // The token must be absent from the readable file but equal again after loading,
                // so the serializer changes it on write and reverses that on read.
                Assert.DoesNotContain("secret-token-123", onDisk);
            }

            // A second context over the same folder forces a real read from disk instead of
            // reusing the objects built above.
            IStore loaded = Given.NewContext(folder, serializer).Store;
            Assert.Equal("Ann", loaded.User.Name);
            Assert.Equal("secret-token-123", loaded.User.AuthToken);
            Assert.Equal("Call", loaded.Workspace.GetInbox().Tasks.Single().Title);
            // The list never got a remote ID, so it is looked up with null for the remote ID and
            // its local ID.
            Task report = loaded.Workspace.ListByRemoteID(null, list.LocalID).Tasks.Single();
            Assert.Equal("Report", report.Title);
            Assert.Equal("Draft", report.Subtasks.Single().Title);
            // Same, not Equal: loading must relink each subtask to the very task object that holds
            // it.
            Assert.Same(report, report.Subtasks.Single().Parent);
            Assert.Equal(new DateTime(2030, 1, 2, 9, 0, 0), report.CurrentReminder);
            Assert.Equal(FileAttachmentState.Pending, loaded.Workspace.FilesFor(report).Single().State);
        }

        [Fact]
        public void OldInboxIsMigratedAndTakesNewTasks()
        {
            string folder = Given.NewFolder();
            Directory.CreateDirectory(folder);
            // A Store is written directly with EntityUtils in XML_DOCUMENT format, with the inbox
            // as a plain TaskList marked IsInbox instead of an Inbox.
            var old = new Store();
            var oldInbox = new TaskList { IsInbox = true };
            oldInbox.Tasks.Add(Given.NewTask("Old"));
            old.Workspace.TaskListsAsArray = new[] { oldInbox, new TaskList().ChangeTitle("Work") };
            EntityUtils<Store>.Save(old, Path.Combine(folder, "Wunderlist.dat"), Format.XML_DOCUMENT);

            Workspace workspace = Given.NewContext(folder).Store.Workspace;

            TaskList inbox = workspace.GetInbox();
            // Loading must turn the flagged list into an Inbox in place: the count stays 2, so no
            // second inbox is added beside it.
            Assert.IsType<Inbox>(inbox);
            Assert.Equal(2, workspace.TaskLists.Count);
            Assert.Same(inbox, inbox.Tasks.Single().TaskList);
            var added = Given.NewTask("New");
            inbox.Tasks.Add(added);
            // A task added after loading gets its TaskList set to the inbox, so the add hook works
            // on the converted instance too.
            Assert.Same(inbox, added.TaskList);
            Assert.Equal(2, inbox.Tasks.Count);
        }

        [Fact]
        public void StorageProviderKeepsFilesUnderTheDataFolder()
        {
            string folder = Given.NewFolder();
            var storage = new StorageProvider(Given.NewContext(folder));
            // The path includes an Attachments subfolder that the test never creates, so
            // CreateAsync has to succeed without it existing beforehand.
            using (Stream stream = storage.CreateAsync(Path.Combine("Attachments", "a.txt")).Result)
            {
                stream.Write(new byte[] { 1, 2, 3 }, 0, 3);
            }

            Assert.True(storage.ExistsAsync(Path.Combine("Attachments", "a.txt")).Result);
            Assert.Equal(3, storage.FileSizeAsync(Path.Combine("Attachments", "a.txt")).Result);
            using (Stream stream = storage.OpenReadAsync(Path.Combine("Attachments", "a.txt")).Result)
            {
                // The three bytes written were 1, 2, 3, so the byte at index 1 must read back as
                // 2.
                Assert.Equal(2, new BinaryReader(stream).ReadBytes(3)[1]);
            }
            // A bare relative name resolves to a path inside the data folder.
            Assert.StartsWith(folder, storage.GetLocalPath("a.txt"));
            storage.DeleteDirectoryAsync("Attachments").Wait();
            Assert.False(storage.ExistsAsync(Path.Combine("Attachments", "a.txt")).Result);
            // ThrowsAsync returns a task, and the assertion only takes effect once Wait observes
            // it.
            Assert.ThrowsAsync<FileNotFoundException>(() => storage.FileSizeAsync("b.txt")).Wait();

            storage.CreateAsync("b.txt").Result.Dispose();
            // After Wipe the data folder must have no entries at all, not just be without b.txt.
            storage.Wipe().Wait();
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void JournalKeepsLocalChangesUntilTheyAreCommitted()
        {
            // This static flag stays on for the rest of the process, which is why the class runs
            // in the Journal collection.
            JournalingObject.JournalingActive = true;
            // A task created as remote starts with nothing to sync.
            var task = new TaskFactory().CreateRemoteTask();
            Assert.False(task.NeedsSync());

            task.ChangeTitle("Local");
            Assert.True(task.NeedsSync());
            // Server values arrive while the local title change is still pending. The local title
            // wins, but the id is still taken from the server.
            task.ApplyValues(new Dictionary<string, object> { { "id", "t1" }, { "title", "Server" } });
            Assert.Equal("Local", task.Title);
            Assert.Equal("t1", task.RemoteID);

            // UnsyncedChanges hands the pending changes out and marks them in flight, so NeedsSync
            // turns false and a second call yields nothing.
            var sent = task.Journal.UnsyncedChanges().ToList();
            Assert.False(task.NeedsSync());
            Assert.Empty(task.Journal.UnsyncedChanges());
            // CancelSync puts the handed-out changes back, so the next call yields the one title
            // change again.
            task.Journal.CancelSync(sent);
            sent = task.Journal.UnsyncedChanges().ToList();
            Assert.Single(sent);
            // Once committed, the journal is Synced and has no pending edits, so the same server
            // values now overwrite the title.
            task.Journal.CommitSync(sent);
            Assert.Equal(SyncState.Synced, task.Journal.SyncState);

            task.ApplyValues(new Dictionary<string, object> { { "id", "t1" }, { "title", "Server" } });
            Assert.Equal("Server", task.Title);

            // A task created locally and deleted before any sync has nothing to send.
            var deleted = new TaskFactory().CreateLocalTask();
            deleted.Delete();
            Assert.False(deleted.NeedsSync());
        }
    }
}
