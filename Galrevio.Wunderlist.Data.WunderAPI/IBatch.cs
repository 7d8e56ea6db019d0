/*
 * Sync contract: fetch updates, optionally from a LastFetched point; run an initial sync; send
 * batches; and load one list's dependencies.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IBatch
    {
        Update FetchUpdates();
        Update FetchUpdates(LastFetched lastFetched);
        Update InitialSync();
        BatchResponse Batch(Dto.Batch.Batch request);
        Update LoadListDependencies(string listId);
    }
}
