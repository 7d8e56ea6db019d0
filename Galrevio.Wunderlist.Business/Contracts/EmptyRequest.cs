namespace Galrevio.Wunderlist.Business.Contracts
{
    /// <summary>
    /// Does nothing and completes.
    /// </summary>
    public class EmptyRequest : SyncRequest
    {
        protected override void Dispatch(ISyncRequestVisitor visitor)
        {
        }
    }
}
