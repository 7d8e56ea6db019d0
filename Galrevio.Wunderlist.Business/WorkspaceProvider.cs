/*
 * Reads the workspace from the data context's store once at construction and then hands out that
 * same instance.
 */
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;

namespace Galrevio.Wunderlist.Business
{
    public class WorkspaceProvider : IWorkspaceProvider
    {
        public WorkspaceProvider(IDataContext dataContext)
        {
            Workspace = dataContext.Store.Workspace;
        }

        public Workspace Workspace { get; private set; }
    }
}
