/*
 * Records property changes in a Journal and uses it to decide whether an object needs syncing and
 * which incoming values may overwrite local state. Subclasses journal edits via JournalAdd and
 * apply incoming values in OnApplyValues, checking ShouldApplyValue per key.
 */
using System.Collections.Generic;
using System.Linq;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class JournalingObject
    {
        public JournalingObject()
        {
            Journal = new Journal();
        }

        /// <summary>
        /// Static, so switching it off stops JournalAdd from recording for every instance at once.
        /// </summary>
        public static bool JournalingActive { get; set; }

        public Journal Journal { get; set; }

        public void ApplyValues(Dictionary<string, object> values)
        {
            // Runs before MarkAsSynced, so the ShouldApplyValue checks inside see the journal's
            // pending changes as they stood.
            OnApplyValues(values);

            Journal.MarkAsSynced();
        }

        public virtual bool NeedsSync()
        {
            lock (Journal.SyncRoot)
            {
                // Syncing is due when the journal holds client changes, or a sync has been in
                // progress for over 60 seconds and is presumed stalled.
                return Journal.SyncState == SyncState.ModifiedByClient
                    || (Journal.SyncState == SyncState.SyncInProgress
                        && Journal.LastUpdate < System.DateTime.Now.AddSeconds(-Journal.InProgressTimeoutSeconds));
            }
        }

        protected virtual void OnApplyValues(Dictionary<string, object> values) { }

        protected void JournalAdd(string propertyName, object propertyValue)
        {
            if (JournalingActive)
            {
                Journal.Add(propertyName, propertyValue);
            }
        }

        protected bool ShouldApplyValue(Dictionary<string, object> values, string name)
        {
            // Requires the key and no journaled change of that name, so a pending local edit wins
            // over the incoming value.
            return values.ContainsKey(name) && !IsPropertyInJournal(name);
        }

        private bool IsPropertyInJournal(string name)
        {
            lock (Journal.SyncRoot)
            {
                return Journal.Changes.Any(change => change.Name == name);
            }
        }
    }
}
