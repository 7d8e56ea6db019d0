/*
 * Builds a DELETE whose url is the given id exactly as passed, with no prefix added.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class DeleteBatchOperation : BatchOperation
    {
        public DeleteBatchOperation(string id)
            : base(BatchMethodType.DELETE, id)
        { }
    }
}
