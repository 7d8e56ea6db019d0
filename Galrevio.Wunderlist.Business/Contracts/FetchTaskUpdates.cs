/*
 * Request routed to the visitor's Visit overload for fetching task updates.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public class FetchTaskUpdates : SyncRequest
    {
        protected override void Dispatch(ISyncRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
