/*
 * Gives tasks a standard order. The inbox comes first, then lists by position. Within a list,
 * incomplete tasks come before completed ones, completed tasks go newest first, and the rest
 * follow position.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Entities;

    public class ByTaskListComparer : IComparer<Task>
    {
        public int Compare(Task x, Task y)
        {
            if(x.TaskList != y.TaskList)
            {
                // Two different lists where neither is the inbox and one is null compare as 0.
                // Their tasks then have no defined order between them.
                return Compare(x.TaskList, y.TaskList);
            }

            if(x.IsCompleted != y.IsCompleted)
            {
                // false sorts before true, so incomplete tasks come first.
                return x.IsCompleted.CompareTo(y.IsCompleted);
            }
            if(x.CompletedAt != null && y.CompletedAt != null)
            {
                // Both tasks are completed here. Arguments are swapped so the latest completion
                // comes first.
                return y.CompletedAt.Value.CompareTo(x.CompletedAt.Value);
            }

            return x.Position.CompareTo(y.Position);
        }

        private int Compare(TaskList x, TaskList y)
        {
            if(IsInbox(x) != IsInbox(y))
            {
                // If x is the inbox, false.CompareTo(true) gives -1 and x sorts first.
                return IsInbox(y).CompareTo(IsInbox(x));
            }

            if(x == null || y == null)
            {
                return 0;
            }

            return x.Position.CompareTo(y.Position);
        }

        private bool IsInbox(TaskList list)
        {
            return list != null && list.IsInbox;
        }
    }
}
