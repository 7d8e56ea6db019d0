/*
 * Shows incomplete tasks that have comments, sorted by list and then by latest comment. Nothing
 * can be created or dropped here, and absorbing leaves tasks unchanged.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using Contracts;
    using Entities;

    public class ConversationsFilter : TaskFilter
    {
        public ConversationsFilter(TaskPositioner positioner, IWorkspaceProvider workspace) : this(positioner, workspace.Workspace)
        {
        }

        /// <summary>
        /// The comparer reads comments from this workspace on every comparison.
        /// </summary>
        internal ConversationsFilter(TaskPositioner positioner, Workspace workspace) : base(new ByLatestCommentComparer(workspace), positioner)
        {
        }

        public override bool AllowCreateTask
        {
            get
            {
                return false;
            }
        }

        public override bool AllowDropTasks(System.Collections.Generic.IEnumerable<Task> tasks)
        {
            return false;
        }

        public override void AbsorbTasks(System.Collections.Generic.IEnumerable<Task> tasks)
        {
        }

        public override bool Match(Task task)
        {
            // HasComments is checked on the task itself, while ByLatestCommentComparer reads
            // comments from the workspace.
            return base.Match(task) && !task.IsCompleted && task.HasComments;
        }
    }
}
