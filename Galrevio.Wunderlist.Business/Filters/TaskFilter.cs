namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Entities;

    /// <summary>
    /// Base of the smart lists: matches tasks that are not deleted, orders them by TaskComparer
    /// and groups them by list, completed ones under their list's done heading.
    /// </summary>
    public abstract class TaskFilter : ITaskFilter
    {
        private readonly TaskPositioner _positioner;

        protected TaskFilter(IComparer<Task> comparer, TaskPositioner positioner)
        {
            TaskComparer = comparer;
            _positioner = positioner;
        }

        public IComparer<Task> TaskComparer { get; private set; }

        public virtual bool AllowCreateTask
        {
            get
            {
                return true;
            }
        }

        public virtual bool AllowDropTasks(IEnumerable<Task> tasks)
        {
            return true;
        }

        public abstract void AbsorbTasks(IEnumerable<Task> tasks);

        public virtual bool Match(Task task)
        {
            return !task.IsDeleted;
        }

        public IEnumerable<Task> Filter(IEnumerable<Task> tasks)
        {
            return tasks.Where(Match).OrderBy(task => task, TaskComparer);
        }

        public virtual IGroupInfo GetGroupInfo(Task task)
        {
            if (task.IsCompleted)
            {
                return new RecentlyDoneGroupInfo(task.TaskList);
            }
            return new ByTaskListGroupInfo(_positioner, task);
        }
    }
}
