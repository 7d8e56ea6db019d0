/*
 * Treats two task lists as equal when they share a LocalID and hold equally many tasks that match
 * by value, using the task comparer.
 */
using System.Collections.Generic;
using System.Linq;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class TaskListEqualityComparer : IEqualityComparer<TaskList>
    {
        public bool Equals(TaskList x, TaskList y)
        {
            // Same list and the same tasks, in any order.
            var taskComparer = new TaskEqualityComparer();
            return x.LocalID == y.LocalID && x.Tasks.Count == y.Tasks.Count && x.Tasks.All(t => y.Tasks.Contains(t, taskComparer));
        }

        public int GetHashCode(TaskList obj)
        {
            int listIDHash = obj.LocalID.GetHashCode();
            TaskEqualityComparer taskComparer = new TaskEqualityComparer();
            foreach (Task t in obj.Tasks) {
                // XOR ignores order, so reordered tasks give the same hash, and two identical
                // tasks cancel each other out.
                listIDHash ^= taskComparer.GetHashCode(t);
            }
            return listIDHash;
        }
    }
}
