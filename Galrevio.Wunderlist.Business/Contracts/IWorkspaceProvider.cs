/*
 * Gives access to the single current workspace.
 */
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IWorkspaceProvider
    {
        Workspace Workspace { get; }
    }
}
