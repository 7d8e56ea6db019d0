namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Realtime changesets of file attachments.
    /// </summary>
    public interface IFileRealtimeUpdates : IRealtimeUpdates
    {
    }
}
