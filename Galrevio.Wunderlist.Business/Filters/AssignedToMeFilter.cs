/*
 * Shows the incomplete tasks assigned to the current user, sorted by list. New tasks cannot be
 * created here. Tasks can be dropped here only by a pro user, and only when every dropped task is
 * in a shared list. Absorbing sends a task with no list to the inbox, then assigns it to the user
 * only if that list is shared.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Entities;

    public class AssignedToMeFilter : TaskFilter
    {
        private readonly TaskPositioner _positioner;
        private readonly Workspace _workspace;
        private readonly User _user;

        public AssignedToMeFilter(TaskPositioner positioner, IWorkspaceProvider workspace, ISettingsProvider settings) : this(positioner, workspace.Workspace, settings.User)
        {
        }

        internal AssignedToMeFilter(TaskPositioner positioner, Workspace workspace, User user) : base(new ByTaskListComparer(), positioner)
        {
            _positioner = positioner;
            _workspace = workspace;
            _user = user;
        }

        public override bool AllowCreateTask
        {
            get
            {
                return false;
            }
        }

        public override bool AllowDropTasks(IEnumerable<Task> tasks)
        {
            // All returns true for an empty sequence, so a pro user may drop an empty set. A task
            // with no list makes the whole drop fail.
            if(_user.IsPro)
            {
                return tasks.All(t => t.TaskList != null && t.TaskList.IsShared);
            }
            return false;
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                AbsorbTask(task);
            }
        }

        private void AbsorbTask(Task task)
        {
            // This must run before the IsShared check below, because that check reads
            // task.TaskList and would otherwise hit a null list.
            if (task.TaskList == null)
            {
                task.TaskList = _workspace.GetInbox();
                _positioner.PositionNewTask(task);
            }

            // A task in an unshared list, including one just sent to an unshared inbox, keeps its
            // current assignee.
            if (!task.TaskList.IsShared)
            {
                return;
            }

            task.AssignTo(_user.RemoteID);
        }

        public override bool Match(Task task)
        {
            // The empty check excludes unassigned tasks even when the user's RemoteID is itself
            // empty.
            return base.Match(task) && !task.IsCompleted && !string.IsNullOrEmpty(task.AssigneeID) && task.AssigneeID == _user.RemoteID;
        }
    }
}
