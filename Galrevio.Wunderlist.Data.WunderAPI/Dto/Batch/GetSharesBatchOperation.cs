/*
 * A GET of shares, either all of them from "me/shares" or one list's from "/" + listId +
 * "/shares"; both forms report GetShares.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetSharesBatchOperation : BatchOperation
    {
        public GetSharesBatchOperation()
            : base(BatchMethodType.GET, "me/shares")
        { }

        public GetSharesBatchOperation(string listId)
            : base(BatchMethodType.GET, "/" + listId + "/shares")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetShares;
        }
    }
}
