/*
 * Collects the tasks a given filter should show. A list filter reads only its own list's tasks,
 * while any other filter reads the tasks of every list not marked deleted. Each list's task
 * collection is read under a lock on its SyncRoot. NullFilter is a filter that lets nothing
 * through.
 */
namespace Galrevio.Wunderlist.Business
{
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Entities;
    using Filters;

    public class FilterService : IFilterService
    {
        /// <summary>
        /// Matches no task, returns an empty sequence, refuses both creating and dropping tasks,
        /// and ignores absorbed tasks. Its grouping and ordering still work, using DefaultGroupInfo
        /// and ByTaskListComparer.
        /// </summary>
        public class NullFilter : ITaskFilter
        {
            public bool AllowCreateTask
            {
                get
                {
                    return false;
                }
            }

            public bool AllowDropTasks(IEnumerable<Task> tasks)
            {
                return false;
            }

            public void AbsorbTasks(IEnumerable<Task> tasks)
            {
            }

            public bool Match(Task task)
            {
                return false;
            }

            public IEnumerable<Task> Filter(IEnumerable<Task> tasks)
            {
                return Enumerable.Empty<Task>();
            }

            public IGroupInfo GetGroupInfo(Task task)
            {
                return new DefaultGroupInfo();
            }

            public IComparer<Task> TaskComparer
            {
                get
                {
                    return new ByTaskListComparer();
                }
            }
        }

        private readonly Workspace _workspace;

        public FilterService(IWorkspaceProvider workspace)
        {
            _workspace = workspace.Workspace;
        }

        /// <summary>
        /// A list filter sees its list's tasks even when that list is deleted, because the
        /// deleted-list check applies only to the other branch.
        /// </summary>
        public IEnumerable<Task> GetTasks(ITaskFilter filter)
        {
            if (filter is ListFilter)
            {
                var list = (filter as ListFilter).TaskList;
                lock (list.Tasks.SyncRoot)
                {
                    // ToList runs inside the lock, so the filtered result is fully built before
                    // other threads can change the list again.
                    return filter.Filter(list.Tasks).ToList();
                }
            }
            else
            {
                var tasks = new List<Task>();

                var lists = from list in _workspace.TaskLists where !list.IsDeleted select list;

                foreach (var list in lists)
                {
                    // Each list is locked only while its tasks are copied, and filtering then runs
                    // on the copy with no lock held.
                    lock (list.Tasks.SyncRoot)
                    {
                        tasks.AddRange(list.Tasks);
                    }
                }

                return filter.Filter(tasks);
            }
        }
    }
}
