/*
 * A GET of "me" tagged GetUser, so its body is read as a single UserResponse item rather than a
 * list.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetMeBatchOperation : BatchOperation
    {
        public GetMeBatchOperation()
            : base(BatchMethodType.GET, "me")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetUser;
        }
    }
}
