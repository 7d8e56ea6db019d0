/*
 * Shows only completed tasks, sorted by list. New tasks cannot be created here. Dropping tasks
 * onto this view completes them.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Entities;

    public class DoneFilter : TaskFilter
    {
        public DoneFilter(TaskPositioner positioner) : base(new ByTaskListComparer(), positioner)
        {
        }

        public override bool AllowCreateTask
        {
            get
            {
                return false;
            }
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                // null is passed as Complete's only argument. The Task code decides its meaning.
                task.Complete(null);
            }
        }

        public override bool Match(Task task)
        {
            return base.Match(task) && task.IsCompleted;
        }
    }
}
