/*
 * All collections are LockedObservableCollections, so the lookups here run LINQ over snapshots
 * taken under each collection's lock. Entities are found by remote or local id through the one
 * rule in Matches. Task lookups first gather every task, with its direct subtasks, into a new
 * list. The removal methods serve two cases: a resync keeps only unsent local items, and a reset
 * keeps just the Inbox. TaskLists is serialized through TaskListsAsArray.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    /// <summary>
    /// Everything the user works with: lists with their tasks, shares, friends, notifications,
    /// files and comments. A new workspace holds an empty Inbox.
    /// </summary>
    public class Workspace
    {
        public Workspace()
        {
            // GetInbox needs this list, because First throws when no list is the Inbox. After
            // deserialization the lists come from the stored array instead.
            TaskLists = new LockedObservableCollection<TaskList> { new Inbox() };
            Shares = new LockedObservableCollection<Share>();
            Friends = new LockedObservableCollection<Friend>();
            Notifications = new LockedObservableCollection<Notification>();
            Files = new LockedObservableCollection<FileAttachment>();
            Comments = new LockedObservableCollection<Comment>();
        }

        [XmlIgnore]
        public LockedObservableCollection<TaskList> TaskLists { get; private set; }

        /// <summary>
        /// The serialized form of TaskLists; setting it replaces the collection.
        /// </summary>
        [XmlArray("TaskLists")]
        public TaskList[] TaskListsAsArray
        {
            // ToArray copies through ICollection<T>.CopyTo rather than the snapshot enumerator, so
            // this lock is what keeps the copy whole.
            get { lock (TaskLists.SyncRoot) return TaskLists.ToArray(); }
            // Replaces the collection instance, so handlers subscribed to the old TaskLists see no
            // later changes.
            set { TaskLists = new LockedObservableCollection<TaskList>(value); }
        }

        public LockedObservableCollection<Share> Shares { get; private set; }
        public LockedObservableCollection<Friend> Friends { get; private set; }
        public LockedObservableCollection<Notification> Notifications { get; private set; }
        public LockedObservableCollection<FileAttachment> Files { get; private set; }
        public LockedObservableCollection<Comment> Comments { get; private set; }

        public TaskList GetInbox()
        {
            // Throws InvalidOperationException when no list is the Inbox.
            return TaskLists.First(list => list.IsInbox);
        }

        /// <summary>
        /// Lists are not grouped here; group is accepted for the callers, which pass null.
        /// </summary>
        public void AddTaskList(TaskList list, Group group = null)
        {
            // Contains and Add run under one lock, so two threads cannot both add the same list.
            // Add takes the same lock again inside, which is allowed because Monitor locks are
            // re-entrant.
            lock (TaskLists.SyncRoot)
            {
                if (!TaskLists.Contains(list))
                {
                    TaskLists.Add(list);
                }
            }
        }

        public void RemoveTaskList(TaskList list)
        {
            TaskLists.Remove(list);
        }

        public TaskList ListByRemoteID(string remoteId, string localId = null)
        {
            // First list in collection order that matches, or null. For example, remoteId "r7"
            // with localId "l3" finds a list whose RemoteID is "r7" or whose LocalID is "l3".
            return TaskLists.FirstOrDefault(list => Matches(list.RemoteID, list.LocalID, remoteId, localId));
        }

        /// <summary>
        /// Tasks of every list, subtasks included.
        /// </summary>
        public IEnumerable<Task> TasksWhere(Func<Task, bool> predicate)
        {
            var tasks = new List<Task>();
            // Only top-level tasks and their direct subtasks are gathered; the subtasks of a
            // subtask are not included.
            foreach (TaskList list in TaskLists)
            {
                lock (list.Tasks.SyncRoot)
                {
                    foreach (Task task in list.Tasks)
                    {
                        tasks.Add(task);
                        tasks.AddRange(task.Subtasks);
                    }
                }
            }
            // The predicate runs after all locks are released, on a fixed copy that later edits
            // don't change.
            return tasks.Where(predicate).ToList();
        }

        public Task TaskByRemoteID(string remoteId, string localId = null)
        {
            // Each lookup copies every task before it searches, so it costs a full scan.
            return TasksWhere(task => Matches(task.RemoteID, task.LocalID, remoteId, localId)).FirstOrDefault();
        }

        public Task TaskByLocalID(string localId)
        {
            // A null remote id turns off the remote half of Matches, so only LocalID is compared.
            return TaskByRemoteID(null, localId);
        }

        /// <summary>
        /// The remote id of the task that id names, by its local or remote id; null when unknown.
        /// </summary>
        public string LookupTaskRemoteId(string id)
        {
            // The same string is tried as both remote and local id. A local id finds the task and
            // yields its RemoteID as stored, which is empty while the task has none.
            Task task = TaskByRemoteID(id, id);
            return task == null ? null : task.RemoteID;
        }

        public Reminder ReminderByRemoteID(string remoteId)
        {
            // Searches the reminders of top-level tasks and direct subtasks alike; the first one
            // with an equal RemoteID wins.
            return TasksWhere(task => true).SelectMany(task => task.Reminders).FirstOrDefault(r => r.RemoteID == remoteId);
        }

        public IEnumerable<Comment> CommentsFor(Task task)
        {
            // Returns a list copy, so the caller may edit Comments while looping over the result.
            return Comments.Where(c => c.BelongsTo(task)).ToList();
        }

        public Comment CommentByLocalID(string localId)
        {
            return Comments.FirstOrDefault(c => c.LocalID == localId);
        }

        public IEnumerable<FileAttachment> FilesFor(Task task)
        {
            return Files.Where(f => f.BelongsTo(task)).ToList();
        }

        public FileAttachment FileByRemoteID(string remoteId, string localId = null)
        {
            return Files.FirstOrDefault(f => Matches(f.RemoteID, f.LocalID, remoteId, localId));
        }

        public FileAttachment FileByLocalID(string localId)
        {
            return FileByRemoteID(null, localId);
        }

        public void InsertFile(int index, FileAttachment file)
        {
            Files.Insert(index, file);
        }

        public void RemoveFile(FileAttachment file)
        {
            Files.Remove(file);
        }

        public void AddNotification(Notification notification)
        {
            Notifications.Add(notification);
        }

        public void RemoveNotification(Notification notification)
        {
            Notifications.Remove(notification);
        }

        public Share ShareByRemoteID(string remoteId)
        {
            return Shares.FirstOrDefault(s => s.RemoteID == remoteId);
        }

        public void AddShare(Share share)
        {
            Shares.Add(share);
        }

        public void RemoveShare(Share share)
        {
            Shares.Remove(share);
        }

        /// <summary>
        /// An id of type Unknown matches a provider of any type with that id.
        /// </summary>
        public Friend FriendByID(Provider id)
        {
            // Wraps the single id so both overloads share one matching rule.
            return FriendByID(new[] { id });
        }

        public Friend FriendByID(IEnumerable<Provider> ids)
        {
            // Returns the first friend in collection order that has any provider equal to any of
            // the ids. For example, an id of type Unknown with ID "42" matches a friend's provider
            // of any type whose ID is "42".
            return Friends.FirstOrDefault(f => f.Providers.Any(p => ids.Any(id => id == p || (id.Type == Provider.ProviderType.Unknown && id.ID == p.ID))));
        }

        public void AddFriend(Friend friend)
        {
            Friends.Add(friend);
        }

        public void RemoveFriend(Friend friend)
        {
            Friends.Remove(friend);
        }

        /// <summary>
        /// Drops what came from the server, so that a new sync fetches it again; what was made
        /// here and not yet sent stays.
        /// </summary>
        public void RemoveSyncedEntities()
        {
            // The Inbox stays even if it has a remote id. Lists without a remote id stay with all
            // their tasks.
            foreach (TaskList list in TaskLists.Where(l => !l.IsInbox && !string.IsNullOrEmpty(l.RemoteID)).ToList())
            {
                RemoveTaskList(list);
            }
            // Runs after the lists are removed, so only tasks in the lists that remain are
            // visited. A subtask leaves with its parent's removal, including one with no remote
            // id.
            foreach (Task task in TasksWhere(t => t.Parent == null && !string.IsNullOrEmpty(t.RemoteID)))
            {
                task.TaskList.Tasks.Remove(task);
            }
            // Shares and friends go regardless of remote id.
            Shares.Clear();
            Friends.Clear();
            // Only notifications with a remote id are dropped; local ones, such as injected
            // comment notifications without one, stay.
            Notifications.Where(n => !string.IsNullOrEmpty(n.RemoteID)).ToList().ForEach(RemoveNotification);
            Files.Where(f => !string.IsNullOrEmpty(f.RemoteID)).ToList().ForEach(RemoveFile);
            Comments.Where(c => !string.IsNullOrEmpty(c.RemoteID)).ToList().ForEach(c => Comments.Remove(c));
        }

        /// <summary>
        /// Drops every list but the Inbox, and the Inbox's tasks.
        /// </summary>
        public void RemoveListsAndTasks()
        {
            TaskList inbox = GetInbox();
            // The Inbox is kept by reference; every other list goes through RemoveTaskList.
            TaskLists.Where(list => list != inbox).ToList().ForEach(RemoveTaskList);
            // Copies the Inbox's tasks first, then removes them one by one from the live
            // collection.
            inbox.Tasks.ToList().ForEach(task => inbox.Tasks.Remove(task));
        }

        /// <summary>
        /// Empties the workspace in place, keeping the Inbox without its tasks.
        /// </summary>
        public void Reset()
        {
            // The Inbox object itself survives, so code holding it stays valid.
            RemoveListsAndTasks();
            Shares.Clear();
            Friends.Clear();
            Notifications.Clear();
            Files.Clear();
            Comments.Clear();
        }

        private static bool Matches(string remoteId, string localId, string wantedRemoteId, string wantedLocalId)
        {
            // An empty or null wanted id never matches. Matches("r1", "l1", null, "l1") is true,
            // while Matches(null, null, null, null) is false, so a lookup without ids finds
            // nothing.
            return (!string.IsNullOrEmpty(wantedRemoteId) && remoteId == wantedRemoteId)
                || (!string.IsNullOrEmpty(wantedLocalId) && localId == wantedLocalId);
        }
    }
}
