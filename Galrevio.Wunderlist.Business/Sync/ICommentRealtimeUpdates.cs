namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Realtime changesets of comments.
    /// </summary>
    public interface ICommentRealtimeUpdates : IRealtimeUpdates
    {
    }
}
