/*
 * Task filter for uncompleted, starred tasks. Each task dropped into it is starred. A task with no
 * list is put into the workspace inbox and positioned as new there, and any other task is passed
 * to the positioner's MoveOnStarred.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Filters
{
    public class StarredFilter : TaskFilter
    {
        private readonly Workspace _workspace;
        private readonly TaskPositioner _positioner;

        /// <summary>
        /// The public constructor reads the workspace from the provider once, and the internal
        /// overload takes it directly.
        /// </summary>
        public StarredFilter(TaskPositioner positioner, IWorkspaceProvider workspace)
            :this(positioner, workspace.Workspace)
        {
        }

        internal StarredFilter(TaskPositioner positioner, Workspace workspace)
            : base(new ByTaskListComparer(), positioner)
        {
            _workspace = workspace;
            _positioner = positioner;
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                task.Star();

                if (task.TaskList == null)
                {
                    task.TaskList = _workspace.GetInbox();
                    // The list is set before PositionNewTask is called, so the task is already in
                    // the inbox when it is positioned.
                    _positioner.PositionNewTask(task);
                }
                else
                {
                    _positioner.MoveOnStarred(task);
                }
            }
        }

        public override bool Match(Task task)
        {
            // Completed tasks never match, even when starred, and base.Match is checked first.
            return base.Match(task) && !task.IsCompleted && task.Starred;
        }
    }
}
