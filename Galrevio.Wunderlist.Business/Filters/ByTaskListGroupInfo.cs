namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Contracts;
    using Entities;

    /// <summary>
    /// Describes a group for one task list. Its caption is the list title. Equality and hash come
    /// from the list. Dropped tasks are handed to ListFilter.AbsorbTasks with this group's list and
    /// positioner.
    /// </summary>
    internal class ByTaskListGroupInfo : IGroupInfo
    {
        private readonly TaskPositioner _positioner;
        private readonly TaskList _taskList;

        /// <summary>
        /// Uses the task's current list, so a task with no list gives a group whose Caption, Equals
        /// and GetHashCode would dereference null.
        /// </summary>
        public ByTaskListGroupInfo(TaskPositioner positioner, Task task) : this(positioner, task.TaskList)
        {
        }

        public ByTaskListGroupInfo(TaskPositioner positioner, TaskList list)
        {
            _positioner = positioner;
            _taskList = list;

            CaptionVisible = true;
        }

        public string Caption
        {
            get
            {
                return _taskList.Title;
            }
        }

        public bool CaptionVisible
        {
            get;
            private set;
        }

        public bool AllowReorderTasks
        {
            get
            {
                return false;
            }
        }

        public void AbsorbTasks(IEnumerable<Task> tasks)
        {
            // Reuses ListFilter's static absorb routine, so dropping onto this group acts as
            // dropping onto the list's own filter.
            ListFilter.AbsorbTasks(_taskList, tasks, _positioner);
        }

        public override bool Equals(object obj)
        {
            return obj is ByTaskListGroupInfo && Equals((ByTaskListGroupInfo)obj);
        }

        private bool Equals(ByTaskListGroupInfo other)
        {
            // Two groups built from different tasks in the same list are equal, which lets tasks
            // be grouped by list.
            return other != null && other._taskList.Equals(_taskList);
        }

        public override int GetHashCode()
        {
            return _taskList.GetHashCode();
        }
    }
}
