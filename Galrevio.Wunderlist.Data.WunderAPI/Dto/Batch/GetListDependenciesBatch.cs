/*
 * A batch of two GETs for one list, in this order: its tasks at "/" + listId + "/tasks", then its
 * shares.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetListDependenciesBatch : Batch
    {
        public GetListDependenciesBatch(string listId)
            : base()
        {
            _operations.Add(new GetTasksBatchOperation(listId));
            _operations.Add(new GetSharesBatchOperation(listId));
        }
    }
}
