using System;
using Galrevio.Wunderlist.Business.Contracts;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Runs the action on the caller's thread, so the Completed handler recursion processes the
    /// whole queue in one call chain.
    /// </summary>
    public class SynchronousSyncScheduler : ISyncScheduler
    {
        public event EventHandler Completed;

        public bool IsBusy { get; private set; }

        public void Invoke(Action action)
        {
            // An exception from the action still clears IsBusy, reaches the caller and skips
            // Completed.
            IsBusy = true;
            try
            {
                action();
            }
            finally
            {
                IsBusy = false;
            }

            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
        }
    }
}
