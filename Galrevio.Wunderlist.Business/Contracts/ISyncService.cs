/*
 * Starts a sync, pushes changes, issues individual requests, and streams client status text.
 */
using System;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISyncService
    {
        void Synchronize();
        Task PushChanges();
        Task Issue(ISyncRequest request);
        IObservable<string> ClientStatus { get; }
    }
}
