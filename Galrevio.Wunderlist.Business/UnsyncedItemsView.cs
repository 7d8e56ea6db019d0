/*
 * Gathers local changes that have not reached the server: lists, tasks and subtasks, reminders,
 * notifications, the user and user settings, plus failed comments and pending files. Every query
 * walks the workspace, user and settings taken from the providers in the constructor. Nothing is
 * cached between calls, so each call reads the current state. The task and reminder walks lock
 * each list's task collection while reading it. HasUnsyncedItems and CountUnsyncedItems build on
 * the same queries but measure different things.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business
{
    public class UnsyncedItemsView : IUnsyncedItemsView
    {
        /// <summary>
        /// These references are fetched once in the constructor, and the queries read their current
        /// contents on every call.
        /// </summary>
        readonly Workspace _workspace;
        readonly User _user;
        readonly UserSettings _userSettings;

        public UnsyncedItemsView(IWorkspaceProvider workspace, ISettingsProvider settings)
        {
            _workspace = workspace.Workspace;
            _user = settings.User;
            _userSettings = settings.UserSettings;
        }

        /// <summary>
        /// Lists, reminders and notifications come back as lazy queries that run when the caller
        /// enumerates them. Tasks are collected into a list right away. User and UserSettings are
        /// null when they need no sync.
        /// </summary>
        public UnsyncedItems GetUnsyncedItems()
        {
            return new UnsyncedItems
            (
                lists: GetUnsyncedLists(),
                tasks: GetUnsyncedTasks(),
                reminders: GetUnsyncedReminders(),
                notifications: GetUnsyncedNotifications(),
                user: GetUnsyncedUser(),
                userSettings: GetUnsyncedUserSettings()
            );
        }

        /// <summary>
        /// Builds the full snapshot, including the eager task walk, then stops at the first
        /// non-empty part. For example, one changed list returns true without enumerating reminders
        /// or notifications.
        /// </summary>
        public bool HasUnsyncedItems()
        {
            var items = GetUnsyncedItems();
            return items.Lists.Any()
                || items.Tasks.Any()
                || items.Reminders.Any()
                || items.Notifications.Any()
                || items.User != null
                || items.UserSettings != null;
        }

        /// <summary>
        /// Counts only tasks (subtasks included) and pending, undeleted files; lists, reminders,
        /// notifications, the user and comments are left out. For example, two changed tasks, one
        /// changed subtask and one pending file give 4.
        /// </summary>
        public int CountUnsyncedItems()
        {
            var items = GetUnsyncedTasks().Count()
                      + GetUnsyncedFiles().Count();

            return items;
        }

        /// <summary>
        /// Groups failed comments by task, taking each group's task id from its first element,
        /// which always exists because groups are never empty. Comments whose task has no remote id
        /// yet are dropped.
        /// </summary>
        public IEnumerable<CommentsGroup> GetUnsyncedComments()
        {
            var comments = _workspace.Comments.Where(NeedsUpload);
            return ToGroupedArray(comments)
                .Select(g => new CommentsGroup(g.First().TaskId, g));
        }

        IEnumerable<TaskList> GetUnsyncedLists()
        {
            return _workspace.TaskLists.Where(list => list.NeedsSync());
        }

        /// <summary>
        /// Subtasks are checked whether or not their parent needs sync, and only one level down.
        /// Each list's tasks are read under the list's SyncRoot, and each task's subtasks under
        /// their own SyncRoot, so the subtask lock is taken while the list lock is still held.
        /// </summary>
        IEnumerable<Task> GetUnsyncedTasks()
        {
            var result = new List<Task>();

            foreach (var list in _workspace.TaskLists)
            {
                lock (list.Tasks.SyncRoot)
                {
                    foreach (var task in list.Tasks)
                    {
                        if (task.NeedsSync())
                        {
                            result.Add(task);
                        }

                        if (task.Subtasks.Any())
                        {
                            lock (task.Subtasks.SyncRoot)
                            {
                                foreach (var subtask in task.Subtasks)
                                {
                                    if (subtask.NeedsSync())
                                    {
                                        result.Add(subtask);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        IEnumerable<Reminder> GetUnsyncedReminders()
        {
            // Each list's tasks are copied under its lock, as in the task walk; the walk stays lazy
            // until enumerated.
            return _workspace.TaskLists
                .SelectMany(l => { lock (l.Tasks.SyncRoot) return l.Tasks.ToList(); })
                .SelectMany(t => t.Reminders)
                .Where(r => r.NeedsSync());
        }

        IEnumerable<Notification> GetUnsyncedNotifications()
        {
            return _workspace.Notifications.Where(n => n.NeedsSync());
        }

        /// <summary>
        /// Returns null rather than the user when nothing needs sync, which HasUnsyncedItems tests
        /// for.
        /// </summary>
        User GetUnsyncedUser()
        {
            return _user.NeedsSync() ? _user : default(User);
        }

        UserSettings GetUnsyncedUserSettings()
        {
            // Returns null when the settings need no sync.
            return _userSettings.NeedsSync() ? _userSettings : default(UserSettings);
        }

        /// <summary>
        /// A file counts while it is in the Pending state and is not marked deleted.
        /// </summary>
        IEnumerable<FileAttachment> GetUnsyncedFiles()
        {
            return _workspace.Files.Where(f => !f.IsDeleted && f.State == FileAttachmentState.Pending);
        }

        /// <summary>
        /// Looks up each comment's task remote id and skips comments whose lookup is null or empty.
        /// Groups follow the order in which each TaskId first appears. The final ToArray runs the
        /// query once, so enumerating the result again does not repeat the lookups.
        /// </summary>
        IEnumerable<Comment[]> ToGroupedArray(IEnumerable<Comment> comments)
        {
            var unsynced =
                from comment in comments
                let taskRemoteId = _workspace.LookupTaskRemoteId(comment.TaskId)
                where !String.IsNullOrEmpty(taskRemoteId)
                group comment by comment.TaskId
                into g
                select g.ToArray();

            return unsynced.ToArray();
        }

        /// <summary>
        /// A comment needs an upload when sending it failed or had to wait for its task (both
        /// leave it SyncedButFailed) and it has no remote id.
        /// </summary>
        static bool NeedsUpload(Comment comment)
        {
            return comment.State == CommentSyncState.SyncedButFailed
                && String.IsNullOrEmpty(comment.RemoteID);
        }
    }
}
