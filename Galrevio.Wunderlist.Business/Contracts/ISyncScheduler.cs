/*
 * Runs actions for sync, exposes whether it is busy, and signals completion.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISyncScheduler
    {
        event EventHandler Completed;
        bool IsBusy { get; }
        void Invoke(Action action);
    }
}
