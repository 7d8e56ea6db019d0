namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    /// <summary>
    /// PUT that sets only "starred"; the parameter named completed holds the starred value.
    /// </summary>
    public class StarBatchOperation : ParametrizedBatchOperation
    {
        public StarBatchOperation(string taskId, bool completed)
            : base(BatchMethodType.PUT, "/" + taskId)
        {
            this.Parameters.Add("starred", completed);
        }
    }
}
