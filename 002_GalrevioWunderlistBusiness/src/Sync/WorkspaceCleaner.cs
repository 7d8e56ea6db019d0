using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Empties the workspace of lists and tasks; the user and the settings stay.
    /// </summary>
    public class WorkspaceCleaner
    {
        private readonly Workspace _workspace;

        public WorkspaceCleaner(IWorkspaceProvider workspace)
        {
            _workspace = workspace.Workspace;
        }

        public void RemoveListsAndTasks()
        {
            TaskList inbox = _workspace.GetInbox();
            foreach (TaskList list in _workspace.TaskLists.Where(l => l != inbox).ToList())
            {
                _workspace.RemoveTaskList(list);
            }
            foreach (Task task in inbox.Tasks.ToList())
            {
                inbox.Tasks.Remove(task);
            }
        }
    }
}
