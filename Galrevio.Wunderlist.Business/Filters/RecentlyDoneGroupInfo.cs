/*
 * Describes a list's completed-tasks group. Its caption counts the list's completed, non-deleted
 * tasks. Two groups are equal when they share a list. Dropped tasks are completed.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Entities;
    using Galrevio.Wunderlist.Common.Localization;

    public class RecentlyDoneGroupInfo : IGroupInfo
    {
        private readonly TaskList _list;

        public RecentlyDoneGroupInfo(TaskList list)
        {
            _list = list;

            CaptionVisible = true;
            AllowReorderTasks = false;
        }

        public string Caption
        {
            get
            {
                int count;
                // The count is taken under the list's SyncRoot, the same lock FilterService uses,
                // so other threads cannot change the task collection during the count.
                lock (_list.Tasks.SyncRoot)
                {
                    count = _list.Tasks.Count(t => !t.IsDeleted && t.IsCompleted);
                }

                // Exactly one task uses the singular heading. Zero or two or more use the plural
                // format, for example 0 or 5 inserted into it.
                return count != 1 ? string.Format(Translations.label_X_completed_tasks_heading_plural, count) : Translations.label_completed_tasks_heading;
            }
        }

        public bool CaptionVisible
        {
            get;
            private set;
        }

        public bool AllowReorderTasks
        {
            get;
            private set;
        }

        public void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                task.Complete(null);
            }
        }

        public override bool Equals(object obj)
        {
            return obj is RecentlyDoneGroupInfo && Equals((RecentlyDoneGroupInfo)obj);
        }

        private bool Equals(RecentlyDoneGroupInfo other)
        {
            // Groups for the same list are equal whatever their current caption text.
            return other._list.Equals(_list);
        }

        public override int GetHashCode()
        {
            return Caption.GetHashCode();
        }
    }
}
