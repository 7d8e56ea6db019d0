/*
 * Each child runs its own Accept, so each raises its own Completed before the group's Completed is
 * raised. An exception from a child stops the remaining children and the group's Completed.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    /// <summary>
    /// Runs its requests one after another, then completes.
    /// </summary>
    public class MultiSyncRequest : SyncRequest
    {
        private readonly ISyncRequest[] _requests;

        public MultiSyncRequest(params ISyncRequest[] requests)
        {
            _requests = requests;
        }

        protected override void Dispatch(ISyncRequestVisitor visitor)
        {
            foreach (ISyncRequest request in _requests)
            {
                request.Accept(visitor);
            }
        }
    }
}
