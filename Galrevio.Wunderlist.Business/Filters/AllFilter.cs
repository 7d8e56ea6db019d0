/*
 * Shows every incomplete task, sorted by list through ByTaskListComparer. Tasks cannot be dropped
 * onto this view. Absorbed tasks that have no list are placed in the inbox.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Contracts;
    using Entities;

    public class AllFilter : TaskFilter
    {
        private readonly Workspace _workspace;
        private readonly TaskPositioner _positioner;

        public AllFilter(TaskPositioner positioner, IWorkspaceProvider workspace) : this(positioner, workspace.Workspace)
        {
        }

        /// <summary>
        /// The positioner goes to the base filter and is also kept here, where it places tasks
        /// newly moved into the inbox.
        /// </summary>
        internal AllFilter(TaskPositioner positioner, Workspace workspace) : base(new ByTaskListComparer(), positioner)
        {
            _workspace = workspace;
            _positioner = positioner;
        }

        public override bool AllowDropTasks(IEnumerable<Task> tasks)
        {
            return false;
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
            // A task that already has a list keeps it unchanged. Only a task without a list goes
            // to the inbox and gets a new position.
            foreach (var task in tasks)
            {
                if (task.TaskList == null)
                {
                    task.TaskList = _workspace.GetInbox();
                    _positioner.PositionNewTask(task);
                }
            }
        }

        public override bool Match(Task task)
        {
            return base.Match(task) && !task.IsCompleted;
        }
    }
}
