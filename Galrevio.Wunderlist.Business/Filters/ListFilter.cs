namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Contracts;
    using Entities;

    /// <summary>
    /// The tasks of one list: open ones in one group to reorder, completed ones under the done
    /// heading.
    /// </summary>
    public class ListFilter : TaskFilter
    {
        private readonly TaskPositioner _positioner;

        public ListFilter(TaskPositioner positioner, TaskList list) : base(new ByTaskListComparer(), positioner)
        {
            _positioner = positioner;
            TaskList = list;
        }

        public TaskList TaskList { get; private set; }

        /// <summary>
        /// Tasks from elsewhere move into the list as new tasks; tasks already in it stay put.
        /// </summary>
        public static void AbsorbTasks(TaskList list, IEnumerable<Task> tasks, TaskPositioner positioner)
        {
            foreach (var task in tasks)
            {
                if (task.TaskList != list)
                {
                    task.TaskList = list;
                    positioner.PositionNewTask(task);
                }
            }
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
            AbsorbTasks(TaskList, tasks, _positioner);
        }

        public override bool Match(Task task)
        {
            return base.Match(task) && task.TaskList == TaskList;
        }

        public override IGroupInfo GetGroupInfo(Task task)
        {
            if (task.IsCompleted)
            {
                return new RecentlyDoneGroupInfo(TaskList);
            }
            return new DefaultGroupInfo();
        }
    }
}
