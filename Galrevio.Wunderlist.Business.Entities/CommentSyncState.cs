/*
 * States a comment goes through while it is sent; a batch upload ends each comment as Synced or
 * SyncedButFailed.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public enum CommentSyncState
    {
        Initial,
        Pending,
        SendingNow,
        Synced,
        SyncedButFailed,
    }
}
