/*
 * Task filter for uncompleted tasks due today or earlier, judged against the injected current
 * date. Each absorbed task is given today as its due date. Tasks with no list go to the workspace
 * inbox and are positioned there, while tasks already in a list keep their place.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Filters
{
    public class TodayFilter : TaskFilter
    {
        private readonly Workspace _workspace;
        private readonly TaskPositioner _positioner;
        private readonly ICurrentDate _date;

        public TodayFilter(TaskPositioner positioner, IWorkspaceProvider workspace, ICurrentDate date)
            :this(positioner, workspace.Workspace, date)
        {
        }

        internal TodayFilter(TaskPositioner positioner, Workspace workspace, ICurrentDate date)
            : base(new ByTaskListComparer(), positioner)
        {
            _workspace = workspace;
            _positioner = positioner;
            _date = date;
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                // Setting today's date lets every absorbed task pass the DueDate <= Today test in
                // Match.
                task.ChangeDueDate(_date.Today);

                if (task.TaskList == null)
                {
                    task.TaskList = _workspace.GetInbox();
                    _positioner.PositionNewTask(task);
                }
            }
        }

        public override bool Match(Task task)
        {
            // Overdue tasks match too, since a date before today passes the test. _date.Today is
            // read on each call, so the result follows the current day.
            return base.Match(task) && !task.IsCompleted && task.DueDate <= _date.Today;
        }
    }
}
