/*
 * Request routed to the visitor's Visit overload for InitialSync.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public class InitialSync : SyncRequest
    {
        protected override void Dispatch(ISyncRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
