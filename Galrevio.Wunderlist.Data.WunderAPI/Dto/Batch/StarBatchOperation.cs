/*
 * Targets the task at "/" plus its id; unlike the title operations it adds no "type" entry, so the
 * parameters hold one key.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    /// <summary>
    /// PUT that sets only "starred".
    /// </summary>
    public class StarBatchOperation : ParametrizedBatchOperation
    {
        public StarBatchOperation(string taskId, bool starred)
            : base(BatchMethodType.PUT, "/" + taskId)
        {
            this.Parameters.Add("starred", starred);
        }
    }
}
