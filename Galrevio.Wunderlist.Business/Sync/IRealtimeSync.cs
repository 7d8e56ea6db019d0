/*
 * Starts realtime syncing, and is disposable to stop it.
 */
using System;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface IRealtimeSync : IDisposable
    {
        void Start();
    }
}
