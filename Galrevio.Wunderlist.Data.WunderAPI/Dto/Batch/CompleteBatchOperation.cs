/*
 * Builds a PUT to "/" plus the task id whose parameters hold only the completed flag.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class CompleteBatchOperation : ParametrizedBatchOperation
    {
        public CompleteBatchOperation(string taskId, bool completed)
            : base(BatchMethodType.PUT, "/" + taskId)
        {
            this.Parameters.Add("completed", completed);
        }
    }
}
