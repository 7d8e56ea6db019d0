/*
 * Processes a sync request and streams client status text.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISyncWorker
    {
        void Process(ISyncRequest request);
        IObservable<string> ClientStatus { get; }
    }
}
