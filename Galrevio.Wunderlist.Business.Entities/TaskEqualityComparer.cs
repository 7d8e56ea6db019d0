/*
 * Defines task equality by value: completion flag, star, title, due date and the owning list's
 * LocalID. The hash is built from those same fields, so tasks that compare equal also hash alike.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class TaskEqualityComparer : IEqualityComparer<Task>
    {
        public bool Equals(Task x, Task y)
        {
            // Null on either side, even on both, counts as unequal.
            if (x == null || y == null) {
                return false;
            }

            return x.IsCompleted == y.IsCompleted && x.Starred == y.Starred && x.Title == y.Title
                && x.DueDate == y.DueDate && x.TaskList?.LocalID == y.TaskList?.LocalID;
        }

        public int GetHashCode(Task obj)
        {
            int taskListHash = 1;
            // A task with no list uses 1 for its list part of the hash.
            if (obj.TaskList != null) {
                taskListHash = obj.TaskList.LocalID.GetHashCode();
            }

            return obj.IsCompleted.GetHashCode() ^
                    obj.Starred.GetHashCode() ^
                    obj.Title.GetHashCode() ^
                    obj.DueDate.GetHashCode() ^
                    taskListHash;
        }
    }
}
