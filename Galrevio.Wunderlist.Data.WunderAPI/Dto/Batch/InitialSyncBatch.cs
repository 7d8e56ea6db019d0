/*
 * A batch for a first sync: all lists, then the tasks of the list addressed as "inbox", then all
 * shares, in that order.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class InitialSyncBatch : Batch
    {
        public InitialSyncBatch()
            : base()
        {
            _operations.Add(new GetListsBatchOperation());
            _operations.Add(new GetTasksBatchOperation("inbox"));
            _operations.Add(new GetSharesBatchOperation());
        }
    }
}
