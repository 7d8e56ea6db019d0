/*
 * Holds a settable availability flag, an observable of its changes, and an asynchronous check.
 */
using System;
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface INetworkStatus
    {
        bool IsAvailable { get; set; }
        IObservable<bool> Availability { get; }
        Task<bool> IsAvailableAsync();
    }
}
