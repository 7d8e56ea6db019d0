/*
 * Keeps sync bookkeeping: last sync time, changeset markers and fingerprints.
 */
using System;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class SyncSettings
    {
        private Fingerprints _fingerprints;

        public DateTime? LastSynced { get; set; }
        /// <summary>
        /// Reading creates fingerprints lazily; assigning them also stamps LastSynced with the
        /// local time.
        /// </summary>
        public Fingerprints Fingerprints { get { return _fingerprints ?? (_fingerprints = new Fingerprints()); } set { _fingerprints = value; LastSynced = DateTime.Now; } }

        public string LastChangeset { get; set; }
        public string LastCommentsChangeset { get; set; }

        public void Reset()
        {
            LastSynced = null;
            LastChangeset = null;
            LastCommentsChangeset = null;
            // Clearing the field, not the property, avoids restamping LastSynced.
            _fingerprints = null;
        }
    }
}
