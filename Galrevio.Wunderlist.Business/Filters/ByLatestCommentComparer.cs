/*
 * Orders tasks from different lists by list. Within one list, a task whose newest comment is more
 * recent comes first.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using System.Linq;
    using Entities;

    public class ByLatestCommentComparer : IComparer<Task>
    {
        private readonly Workspace _workspace;
        private readonly ByTaskListComparer _taskListComparer;

        public ByLatestCommentComparer(Workspace workspace)
        {
            _workspace = workspace;
            _taskListComparer = new ByTaskListComparer();
        }

        public int Compare(Task x, Task y)
        {
            // Static object.Equals handles null lists, so two tasks with no list count as being in
            // the same list.
            if(!Equals(x.TaskList, y.TaskList))
            {
                return _taskListComparer.Compare(x, y);
            }

            // Each call fetches and sorts every comment for both tasks.
            var commentFromX = _workspace.CommentsFor(x).OrderByDescending(c => c.CreatedAt).FirstOrDefault();
            var commentFromY = _workspace.CommentsFor(y).OrderByDescending(c => c.CreatedAt).FirstOrDefault();

            if(null != commentFromX && null != commentFromY)
            {
                // y is compared against x, so the newer comment sorts first.
                return commentFromY.CreatedAt.CompareTo(commentFromX.CreatedAt);
            }

            // If either task has no comment, the pair is treated as equal and no further tie-break
            // is applied.
            return 0;
        }
    }
}
