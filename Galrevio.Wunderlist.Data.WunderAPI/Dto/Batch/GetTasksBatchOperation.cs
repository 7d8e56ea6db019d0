/*
 * A GET of tasks, either all of them from "me/tasks" or one list's from "/" + listId + "/tasks";
 * both forms report GetTasks.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetTasksBatchOperation : BatchOperation
    {
        public GetTasksBatchOperation()
            : base(BatchMethodType.GET, "me/tasks")
        { }

        public GetTasksBatchOperation(string listId)
            : base(BatchMethodType.GET, "/" + listId + "/tasks")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetTasks;
        }
    }
}
