/*
 * Builds a workspace in a fresh data context for every test and checks the business layer on it:
 * smart-list filters and their groups, list and task positioning, the task comparer, the
 * synchronous scheduler, default lists, friend lookup, the comment quota, unsynced-item counting
 * and saving to disk. The constructor signs in a user with remote id u1 and name Ann and turns
 * journaling on; the assigned-to-me, friend and quota checks rely on that user. Tests mostly add
 * lists and tasks through AddList and AddTask and then compare the resulting order by title. The
 * class joins the Journal collection, whose tests xUnit does not run in parallel with each other,
 * because JournalingObject.JournalingActive is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galrevio.Wunderlist.Business;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Filters;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.LocalStorage;
using QuotaLimit = Galrevio.Wunderlist.Data.WunderAPI.Dto.QuotaLimit;
using Xunit;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Tests
{
    [Collection("Journal")]
    public class BusinessTests
    {
        /// <summary>
        /// Gives the filters a Today that never moves, so the due dates below, built as day offsets
        /// from it, fall into the same Today, Week and later buckets on every run.
        /// </summary>
        private class FixedDate : ICurrentDate
        {
            public DateTime Today { get { return new DateTime(2030, 6, 10); } }
        }

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own context over a new
        /// folder and starts from an empty workspace.
        /// </summary>
        private readonly DataContext _context = Given.NewContext();
        private readonly WorkspaceProvider _workspaceProvider;
        private readonly SettingsProvider _settings;
        private readonly Workspace _workspace;

        public BusinessTests()
        {
            _workspaceProvider = new WorkspaceProvider(_context);
            _settings = new SettingsProvider(_context);
            // Taken once from the same provider the filters are given, so lists added through this
            // object are what the filters read.
            _workspace = _workspaceProvider.Workspace;
            // u1 is the id that AssignedToMeFilter matches in the first test and that FriendFinder
            // resolves to the user named Ann.
            _settings.User.RemoteID = "u1";
            _settings.User.ApplyValues(new Dictionary<string, object> { { "name", "Ann" } });
            // Static switch: with it on, entity changes are journaled, which the unsynced-items
            // test reads and then commits.
            JournalingObject.JournalingActive = true;
        }

        /// <summary>
        /// Lists sort by Position, so the positions given here decide list order in grouped filters
        /// and in the move test; e.g. A at 10 sorts before B at 20.
        /// </summary>
        private TaskList AddList(string title, double position)
        {
            var list = new TaskList().ChangeTitle(title);
            list.Position = position;
            _workspace.AddTaskList(list);
            return list;
        }

        /// <summary>
        /// Positions follow insertion order in steps of ten: the first task of a list gets 0 and
        /// the third gets 20, because Count is read before the Add. Passing no due date calls
        /// ChangeDueDate(null), which leaves the task undated.
        /// </summary>
        private static Task AddTask(TaskList list, string title, DateTime? due = null)
        {
            var task = Given.NewTask(title);
            task.Position = list.Tasks.Count * 10;
            task.ChangeDueDate(due);
            list.Tasks.Add(task);
            return task;
        }

        /// <summary>
        /// Arrays let Assert.Equal compare titles in order, so every check below also checks
        /// ordering.
        /// </summary>
        private static string[] Titles(IEnumerable<Task> tasks)
        {
            return tasks.Select(t => t.Title).ToArray();
        }

        [Fact]
        public void SmartListsChooseGroupAndOrderTheirTasks()
        {
            var date = new FixedDate();
            var positioner = new TaskPositioner(_settings);
            var filters = new FilterService(_workspaceProvider);
            var a = AddList("A", 10);
            var b = AddList("B", 20);
            // The Inbox task is due today; the three dated tasks in A are two days overdue, three
            // days ahead and fifteen days ahead, so only the first two count for Today and only
            // the first three for the Week.
            AddTask(_workspace.GetInbox(), "Call", date.Today);
            AddTask(a, "Overdue", date.Today.AddDays(-2));
            AddTask(a, "Later", date.Today.AddDays(3));
            AddTask(a, "Far", date.Today.AddDays(15));
            AddTask(a, "Star").Star();
            // Completed on different days so that the Done order, newest completion first, shows:
            // Done2 comes before Done1.
            AddTask(a, "Done1").Complete(new DateTime(2030, 6, 1));
            AddTask(a, "Done2").Complete(new DateTime(2030, 6, 2));
            // Gives the task a comment, so it is the one task the Conversations filter returns.
            var chat = AddTask(a, "Chat").UpdateComments(true, 1);
            AddTask(a, "Mine").AssignTo("u1");
            AddTask(b, "Report").ChangeNote("quarterly numbers");
            // Its note also contains the search word, but being deleted it must stay out of both
            // the search and the All results.
            AddTask(b, "Gone").ChangeNote("quarterly figures").Delete();

            // Overdue tasks show up under Today, with the Inbox task ahead of list A's.
            Assert.Equal(new[] { "Call", "Overdue" }, Titles(filters.GetTasks(new TodayFilter(positioner, _workspaceProvider, date))));
            var week = new WeekFilter(positioner, date);
            var weekTasks = filters.GetTasks(week).ToList();
            Assert.Equal(new[] { "Call", "Overdue", "Later" }, Titles(weekTasks));
            // GetGroupInfo puts the task due today and the overdue one in the same group, and
            // Later, three days out, in a different one.
            Assert.Equal(week.GetGroupInfo(weekTasks[0]), week.GetGroupInfo(weekTasks[1]));
            Assert.NotEqual(week.GetGroupInfo(weekTasks[0]), week.GetGroupInfo(weekTasks[2]));
            Assert.Equal(new[] { "Star" }, Titles(filters.GetTasks(new StarredFilter(positioner, _workspaceProvider))));
            var done = new DoneFilter(positioner);
            var doneTasks = filters.GetTasks(done).ToList();
            Assert.Equal(new[] { "Done2", "Done1" }, Titles(doneTasks));
            // Done has one group for all completed tasks, captioned with their count.
            Assert.Equal("2 completed items", done.GetGroupInfo(doneTasks[0]).Caption);
            var all = new AllFilter(positioner, _workspaceProvider);
            var allTasks = filters.GetTasks(all).ToList();
            // All leaves out completed and deleted tasks and lists the rest list by list, the
            // Inbox task first, then A's and then B's in task position order.
            Assert.Equal(new[] { "Call", "Overdue", "Later", "Far", "Star", "Chat", "Mine", "Report" }, Titles(allTasks));
            // Each group's caption is its list's title; the last task, Report, is in B.
            Assert.Equal("B", all.GetGroupInfo(allTasks.Last()).Caption);
            Assert.Equal(new[] { "Mine" }, Titles(filters.GetTasks(new AssignedToMeFilter(positioner, _workspaceProvider, _settings))));
            Assert.Equal(new[] { "Chat" }, Titles(filters.GetTasks(new ConversationsFilter(positioner, _workspaceProvider))));
            // Upper-case search text still matches Report's lower-case note, so matching ignores
            // case.
            var search = new SearchFilter(positioner, new FriendFinder(_workspaceProvider, _settings), _workspaceProvider) { SearchText = "QUARTERLY" };
            Assert.Equal(new[] { "Report" }, Titles(filters.GetTasks(search)));
            var list = new ListFilter(positioner, a);
            var listTasks = filters.GetTasks(list).ToList();
            // A single list shows its open tasks in position order, then its completed ones newest
            // first.
            Assert.Equal(new[] { "Overdue", "Later", "Far", "Star", "Chat", "Mine", "Done2", "Done1" }, Titles(listTasks));
            // The group of open tasks has no visible caption; the completed group at the end is
            // captioned with its count, as in Done.
            Assert.False(list.GetGroupInfo(listTasks[0]).CaptionVisible);
            Assert.Equal("2 completed items", list.GetGroupInfo(listTasks.Last()).Caption);
        }

        [Fact]
        public void ListsAndTasksMoveToTopBottomAndBetween()
        {
            var a = AddList("A", 10);
            var b = AddList("B", 20);
            var c = AddList("C", 30);
            // MoveBefore puts A directly ahead of Inbox and MoveToBottom puts B after everything,
            // so with C moved to the top the order ends as C, A, Inbox, B.
            Positioner.MoveToTop(_workspace.TaskLists, c);
            Positioner.MoveBefore(_workspace.TaskLists, a, _workspace.GetInbox());
            Positioner.MoveToBottom(_workspace.TaskLists, b);
            Assert.Equal(new[] { "C", "A", "Inbox", "B" }, _workspace.TaskLists.OrderBy(l => l.Position).Select(l => l.Title));
            // Moving B before the first list makes B the new first list.
            Positioner.MoveBefore(_workspace.TaskLists, b, c);
            Assert.Equal("B", _workspace.TaskLists.OrderBy(l => l.Position).First().Title);

            var sorted = new ObservableSortedList<Task>();
            var t1 = Given.NewTask("1");
            var t2 = Given.NewTask("2");
            var t3 = Given.NewTask("3");
            // A null anchor adds at the end; a given anchor inserts just before it, so 3 lands
            // between 1 and 2.
            sorted.Insert(new List<Task> { t1, t2 }, null);
            sorted.Insert(t3, t2);
            Assert.Equal(new[] { "1", "3", "2" }, Titles(sorted));
            // Trace: from 1, 3, 2, moving 2 before 1 gives 2, 1, 3, and appending 1 moves it to
            // the end, giving 2, 3, 1.
            sorted.Move(t2, t1);
            sorted.Append(t1);
            Assert.Equal(new[] { "2", "3", "1" }, Titles(sorted));
            // The anchor may be one of the moved items.
            sorted.Insert(Given.NewTask("4"), null);
            // Trace: appending 4 gives 2, 3, 1, 4, and moving 3 and 1 before 1 leaves that order
            // unchanged.
            sorted.Move(new List<Task> { t3, t1 }, t1);
            Assert.Equal(new[] { "2", "3", "1", "4" }, Titles(sorted));

            var taskPositioner = new TaskPositioner(_settings);
            var first = AddTask(a, "First");
            var top = AddTask(a, "Top");
            // With the default setting a new task goes to the top, ahead of First at 0, although
            // AddTask gave it 10.
            taskPositioner.PositionNewTask(top);
            // Switches the user setting that PositionNewTask reads, so tasks positioned after this
            // go to the bottom.
            _settings.UserSettings.ApplyValues(new Dictionary<string, object> { { "new_task_location", "bottom" } });
            var bottom = AddTask(a, "Bottom");
            // A position of -100 would sort first; ending up last shows that PositionNewTask
            // overwrote it.
            bottom.Position = -100;
            taskPositioner.PositionNewTask(bottom);
            Assert.Equal(new[] { "Top", "First", "Bottom" }, Titles(a.Tasks.OrderBy(t => t.Position)));
        }

        [Fact]
        public void TaskComparersTellTasksApartByTheirFields()
        {
            // Both tasks share a title and differ only in completion and star, so the comparer
            // must look at those fields to tell them apart.
            var done = Given.NewTask("Pay").Complete();
            var starred = Given.NewTask("Pay");
            starred.Starred = true;
            Assert.False(new TaskEqualityComparer().Equals(done, starred));
        }

        [Fact]
        public void ARequestThatThrowsLeavesTheSynchronousSchedulerFree()
        {
            var scheduler = new Business.Sync.SynchronousSyncScheduler();
            // Invoke passes the action's exception on to the caller.
            Assert.Throws<InvalidOperationException>(() => scheduler.Invoke(() => throw new InvalidOperationException()));
            // A failed action must not leave IsBusy set, or later requests would see the scheduler
            // as still busy.
            Assert.False(scheduler.IsBusy);
        }

        [Fact]
        public void PrepopulatorAddsTheDefaultListsOnce()
        {
            var prepopulator = new Prepopulator(new PrePopulatedListNamesProvider(), _workspaceProvider);
            prepopulator.PopulateWorkspace();
            // The second call must add nothing.
            prepopulator.PopulateWorkspace();

            Assert.Equal(new[] { "Private", "Work", "Shopping", "Movies to Watch", "Wishlist" },
                _workspace.TaskLists.OfType<PrePopulatedList>().OrderBy(l => l.Position).Select(l => l.Title));
            // Six lists in all, the five defaults plus one other list, so nothing was added twice.
            Assert.Equal(6, _workspace.TaskLists.Count);
        }

        [Fact]
        public void FriendFinderFindsTheUserAndFriendsByProvider()
        {
            _workspace.AddFriend(new FacebookFriend("Bob", "fb1"));
            _workspace.AddFriend(new Friend("Cy", "u2", Provider.ProviderType.Wunderlist));
            var finder = new FriendFinder(_workspaceProvider, _settings);

            // The signed-in user's id finds the user from settings rather than a friend.
            Assert.Equal("Ann", finder.Find("u1").Name);
            Assert.Equal("Bob", finder.Find(new Provider("fb1", Provider.ProviderType.Facebook)).Name);
            // A matching ID under another provider type is not a match.
            Assert.Null(finder.Find(new Provider("fb1", Provider.ProviderType.Wunderlist)));
            Assert.Equal("Cy", finder.FindOrDefault("u2").Name);
            // FindOrDefault returns a friend with an empty name for an unknown id instead of null.
            Assert.Equal(string.Empty, finder.FindOrDefault("u3").Name);
            // For an unknown author the name comes from the comment itself.
            Assert.Equal("Dee", finder.GetAuthor(new Comment { CreatedById = "u4", CreatedByName = "Dee" }).Name);
        }

        [Fact]
        public void QuotaCountsUsesUntilTheLimit()
        {
            var updates = new List<UserSettings>();
            var settingsUpdates = new UserSettingsUpdates();
            // Collects settings publications; each tracked comment publishes one, three in all.
            settingsUpdates.Subscribe(updates.Add);
            // Allowances of two comments overall and one per day.
            var quota = new Quota(_settings, settingsUpdates) { Limit = new QuotaLimit { OverallComments = 2, DailyComments = 1 } };
            int exceeded = 0;
            quota.CommentsQuotaExceeded += (s, e) => exceeded++;
            // No auth token yet, so the quota reports exceeded before anything is tracked.
            Assert.True(quota.IsCommentsQuotaExceeded);

            _settings.User.AuthToken = "token";
            quota.TrackComment();
            Assert.False(quota.IsCommentsQuotaExceeded);
            Assert.Equal(0, exceeded);
            quota.TrackComment();
            // The overall allowance is used up; today's daily one is still there.
            Assert.False(quota.IsCommentsQuotaExceeded);
            // Trace: comments one and two use up the overall allowance of two, the third takes the
            // single daily one, and only then is the quota exceeded and the event raised, once.
            quota.TrackComment();
            Assert.True(quota.IsCommentsQuotaExceeded);
            Assert.Equal(1, exceeded);
            Assert.Equal(3, updates.Count);
            Assert.Equal(2, _settings.UserSettings.CommentsQuota.Overall);
            Assert.Equal(1, _settings.UserSettings.CommentsQuota.Daily);

            // Setting a subscription lifts the comment quota.
            _settings.User.SetSubscription(new Subscription());
            Assert.False(quota.IsCommentsQuotaExceeded);
        }

        [Fact]
        public void UnsyncedItemsViewCountsWhatWaitsToSync()
        {
            var view = new UnsyncedItemsView(_workspaceProvider, _settings);
            // An empty workspace has nothing to sync.
            Assert.False(view.HasUnsyncedItems());

            var list = AddList("A", 10);
            var task = AddTask(list, "T");
            task.Subtasks.Add(Given.NewTask("S"));
            _workspace.InsertFile(0, new FileAttachment(FileAttachmentState.Pending));

            Assert.Equal(3, view.CountUnsyncedItems());
            var items = view.GetUnsyncedItems();
            Assert.Same(list, items.Lists.Single());
            // The user's own data has no unsynced change here.
            Assert.Null(items.User);

            // Concat<JournalingObject> lets lists and tasks go through one loop over their
            // journals.
            foreach (JournalingObject entity in items.Lists.Concat<JournalingObject>(items.Tasks))
            {
                entity.Journal.CommitSync(entity.Journal.UnsyncedChanges().ToList());
            }
            // Committing the journal changes of the returned lists and tasks is enough to clear
            // the view, so the pending file does not keep it non-empty.
            Assert.False(view.HasUnsyncedItems());
        }

        [Fact]
        public void PublishedChangesEndWithTheStoreSaved()
        {
            // The persister saves in the background, so the test polls for the file instead of
            // checking right away.
            var persister = new ContinuousPersister(_context);
            var updates = new ListUpdates(persister);
            var list = AddList("Saved list", 10);

            // Publishing the list through ListUpdates is what makes the persister write the store.
            updates.Update(new[] { list });

            string path = Path.Combine(_context.GetDataFolder(), "Wunderlist.dat");
            // Waits up to five seconds for the store file to appear in the context's data folder.
            Given.Eventually(() => File.Exists(path), 5);
            // Finding the title in the written file shows that the list itself was saved, not just
            // an empty store.
            Assert.Contains("Saved list", File.ReadAllText(path));
        }
    }
}
