/*
 * Has one Visit overload per sync request kind, so Accept resolves the right one at compile time.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISyncRequestVisitor
    {
        void Visit(PushChanges changes);
        void Visit(FetchUpdates fetchUpdates);
        void Visit(InitialSync initialSync);
        void Visit(FetchTaskUpdates fetchTaskUpdates);
    }
}
