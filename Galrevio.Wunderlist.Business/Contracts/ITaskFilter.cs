/*
 * Decides which tasks match, how they are ordered and grouped, and whether tasks may be created or
 * dropped. Filter works on a whole sequence, while Match tests a single task.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ITaskFilter
    {
        bool AllowCreateTask { get; }
        bool AllowDropTasks(IEnumerable<Task> tasks);
        void AbsorbTasks(IEnumerable<Task> tasks);
        bool Match(Task task);
        IEnumerable<Task> Filter(IEnumerable<Task> tasks);
        IGroupInfo GetGroupInfo(Task task);
        IComparer<Task> TaskComparer { get; }
    }
}
