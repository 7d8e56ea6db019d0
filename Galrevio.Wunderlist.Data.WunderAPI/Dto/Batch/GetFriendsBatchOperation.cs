/*
 * A parameterless GET of "me/friends", tagged GetFriends so that UpdateCreator files its result
 * under Update.Friends.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetFriendsBatchOperation : BatchOperation
    {
        public GetFriendsBatchOperation()
            : base(BatchMethodType.GET, "me/friends")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetFriends;
        }
    }
}
