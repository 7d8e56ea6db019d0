/*
 * Creates local, remote or copied entity tasks.
 */
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ITaskFactory
    {
        Task CreateLocalTask();
        Task CreateRemoteTask();
        Task CreateCopy(Task original);
    }
}
