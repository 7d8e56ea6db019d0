/*
 * Request routed to the visitor's Visit overload for FetchUpdates.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public class FetchUpdates : SyncRequest
    {
        protected override void Dispatch(ISyncRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
