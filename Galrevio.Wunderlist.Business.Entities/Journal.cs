/*
 * Queues pending property changes for sync and tracks the overall sync state, with every operation
 * locked on SyncRoot. Add appends a change and marks the journal ModifiedByClient. UnsyncedChanges
 * hands out a batch and flags each change in it as in progress. The caller then passes that same
 * batch to CommitSync, which removes it, or to CancelSync, which releases it for a later batch.
 * Changes added while a batch is out keep the state ModifiedByClient after the commit.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Journal
    {
        /// <summary>
        /// Age in seconds after which an in-progress change is handed out again.
        /// </summary>
        public const int InProgressTimeoutSeconds = 60;

        public Journal()
        {
            Changes = new List<Change>();
            // SyncRoot is excluded from XML, so each deserialized journal gets a fresh lock object
            // from this constructor.
            SyncRoot = new object();
        }

        [XmlIgnore]
        public object SyncRoot { get; private set; }

        public List<Change> Changes { get; set; }
        public SyncState SyncState { get; set; }
        public DateTime? LastUpdate { get; set; }

        public void Add(string propertyName, object propertyValue)
        {
            lock (SyncRoot)
            {
                SyncState = SyncState.ModifiedByClient;
                LastUpdate = DateTime.Now;
                Changes.Add(new Change(propertyName, propertyValue));
            }
        }

        public IEnumerable<Change> UnsyncedChanges()
        {
            IEnumerable<Change> readyToSync;
            lock (SyncRoot)
            {
                var changes = new List<Change>();
                foreach (var change in Changes)
                {
                    // Age is measured from CreatedAt, not from when the change was handed out. An
                    // in-progress change created 90 seconds ago is returned again, while one
                    // created 30 seconds ago is skipped.
                    if(!change.InProgress || change.CreatedAt < DateTime.Now.AddSeconds(-InProgressTimeoutSeconds))
                    {
                        change.InProgress = true;
                        changes.Add(change);
                    }
                }
                readyToSync = changes;
                if (changes.Count > 0)
                {
                    // The state changes only when at least one change is handed out; an empty
                    // batch leaves it as it was.
                    SyncState = SyncState.SyncInProgress;
                }
            }
            return readyToSync;
        }

        public void CommitSync(IEnumerable<Change> changes)
        {
            lock (SyncRoot)
            {
                foreach (var change in changes)
                {
                    if (Changes.Contains(change))
                    {
                        Changes.Remove(change);
                    }
                }

                // Sets Synced only when nothing is left, for example when no Add ran during the
                // sync.
                MarkAsSynced();
            }
        }

        public void CancelSync(IEnumerable<Change> changes)
        {
            lock (SyncRoot)
            {
                foreach (var change in changes)
                {
                    if (Changes.Contains(change))
                    {
                        // Changes no longer in the journal are ignored; the others become eligible
                        // for the next UnsyncedChanges call.
                        change.InProgress = false;
                    }
                }
            }
        }

        public void MarkAsSynced()
        {
            lock (SyncRoot)
            {
                if (Changes.Count == 0)
                    SyncState = SyncState.Synced;
                else
                    SyncState = SyncState.ModifiedByClient;
            }
        }
    }
}
