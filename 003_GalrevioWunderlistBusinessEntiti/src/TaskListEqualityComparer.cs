using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class TaskListEqualityComparer : IEqualityComparer<TaskList>
    {
        public bool Equals(TaskList x, TaskList y)
        {
            return GetHashCode(x) == GetHashCode(y);
        }

        public int GetHashCode(TaskList obj)
        {
            int listIDHash = obj.LocalID.GetHashCode();
            TaskEqualityComparer tEqualityComparer = new TaskEqualityComparer();
            // XOR ignores task order, so lists holding the same tasks in any order hash alike.
            foreach (Task t in obj.Tasks) {
                listIDHash ^= tEqualityComparer.GetHashCode(t);
            }
            return listIDHash;
        }
    }
}
