/*
 * Turns the update-driven and periodic sync triggers on or off together through one write-only
 * Active property.
 */
using Galrevio.Wunderlist.Business.Contracts;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class SyncTriggers : ISyncTrigger
    {
        private readonly UpdateSyncTrigger _updateSyncTrigger;
        private readonly PeriodicalSyncTrigger _periodicalSyncTrigger;

        public SyncTriggers(UpdateSyncTrigger updateSyncTrigger, PeriodicalSyncTrigger periodicalSyncTrigger)
        {
            _updateSyncTrigger = updateSyncTrigger;
            _periodicalSyncTrigger = periodicalSyncTrigger;
        }

        public bool Active
        {
            // With no getter, each write sets both triggers to the same value, so they cannot be
            // switched separately from here.
            set
            {
                _updateSyncTrigger.Active = value;
                _periodicalSyncTrigger.Active = value;
            }
        }
    }
}
