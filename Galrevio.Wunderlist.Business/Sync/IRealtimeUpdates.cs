/*
 * Streams changesets to observers and can check its connection.
 */
using System;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface IRealtimeUpdates : IObservable<Changeset>
    {
        void CheckConnection();
    }
}
