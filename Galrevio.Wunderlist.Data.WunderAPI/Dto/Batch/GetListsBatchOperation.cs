/*
 * A parameterless GET of "me/lists", tagged GetLists so that its response fills Update.Lists.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetListsBatchOperation : BatchOperation
    {
        public GetListsBatchOperation() : base(BatchMethodType.GET, "me/lists")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetLists;
        }
    }
}
