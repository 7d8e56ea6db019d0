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
            _workspace.RemoveListsAndTasks();
        }
    }
}
