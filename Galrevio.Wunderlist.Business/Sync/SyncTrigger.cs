/*
 * ISyncTrigger implementation that fans one Active switch out to an update-based and a periodical
 * sync trigger.
 */
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
  public class SyncTrigger : ISyncTrigger
  {
    private readonly UpdateSyncTrigger _updateSyncTrigger;
    private readonly PeriodicalSyncTrigger _periodicalSyncTrigger;

    public SyncTrigger(UpdateSyncTrigger updateSyncTrigger,
                       PeriodicalSyncTrigger periodicalSyncTrigger)
    {
      _updateSyncTrigger = updateSyncTrigger;
      _periodicalSyncTrigger = periodicalSyncTrigger;
    }

    public bool Active
    {
      // Write-only: both triggers always get the same value, and there is no getter to read it
      // back.
      set
      {
        _updateSyncTrigger.Active = value;
        _periodicalSyncTrigger.Active = value;
      }
    }
  }

}
