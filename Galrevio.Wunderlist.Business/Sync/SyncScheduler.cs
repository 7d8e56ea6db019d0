/*
 * Runs each action on a background task and tracks IsBusy until it ends, then raises Completed.
 * After Dispose, new actions are ignored and pending continuations neither clear IsBusy nor raise
 * the event.
 */
using System;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;

namespace Galrevio.Wunderlist.Business.Sync
{
    public sealed class SyncScheduler : ISyncScheduler, IDisposable
    {
        private bool _disposed;

        public bool IsBusy { get; private set; }

        public event EventHandler Completed;

        public void Invoke(Action action)
        {
            if (_disposed)
            {
                return;
            }
            IsBusy = true;
            // The continuation runs whether the action finished or threw, so IsBusy is reset in
            // both cases.
            Task.Factory.StartNew(action).ContinueWith(t =>
            {
                if (_disposed)
                {
                    return;
                }
                IsBusy = false;
                if (Completed != null)
                {
                    Completed(this, EventArgs.Empty);
                }
            });
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
