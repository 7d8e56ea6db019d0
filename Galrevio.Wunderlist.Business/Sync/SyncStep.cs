/*
 * Names the sync phases: initial, full initial, and fetching updates.
 */
namespace Galrevio.Wunderlist.Business.Sync
{
    public enum SyncStep
    {
        Initial,
        InitialFull,
        FetchUpdates
    }
}
