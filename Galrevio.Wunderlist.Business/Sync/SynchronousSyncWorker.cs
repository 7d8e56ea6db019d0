/*
 * Builds a sync worker by handing the base SyncWorker constructor the given request issuer and
 * network status, plus a newly created SynchronousSyncScheduler.
 */
using System.Linq.Expressions;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Sync;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class SynchronousSyncWorker : SyncWorker
    { 
        /// <summary>
        /// Each worker creates its own scheduler here, so callers pass only the issuer and network
        /// status.
        /// </summary>
        public SynchronousSyncWorker(SyncRequestIssuer requestIssuer, INetworkStatus network)
            : base(requestIssuer, new SynchronousSyncScheduler(), network)
        { }
    }
}
