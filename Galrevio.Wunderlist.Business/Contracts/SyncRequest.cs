/*
 * Accept runs the subclass's Dispatch and then raises Completed. If Dispatch throws, Completed is
 * not raised. Completed fires on the thread that called Accept.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    /// <summary>
    /// A request raises Completed once its visit has returned.
    /// </summary>
    public abstract class SyncRequest : ISyncRequest
    {
        public event EventHandler Completed;

        public void Accept(ISyncRequestVisitor visitor)
        {
            Dispatch(visitor);

            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave a null delegate.
            var completed = Completed;
            if (completed != null)
            {
                completed(this, EventArgs.Empty);
            }
        }

        protected abstract void Dispatch(ISyncRequestVisitor visitor);
    }
}
