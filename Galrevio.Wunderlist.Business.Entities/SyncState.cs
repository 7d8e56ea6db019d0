namespace Galrevio.Wunderlist.Business.Entities
{
    /// <summary>
    /// State of a journal: Synced when empty, ModifiedByClient while changes wait, SyncInProgress
    /// while they are sent.
    /// </summary>
    public enum SyncState
    {
        Synced,
        ModifiedByClient,
        SyncInProgress,
    }
}
