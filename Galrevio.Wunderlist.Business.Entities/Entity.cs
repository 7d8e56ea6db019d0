/*
 * Adds ids, timestamps and soft deletion to the journaling base class. Local edits to LocalID and
 * deletion are journaled, while values applied from a dictionary are not. NeedsSync and the
 * deleted_at handling use the journal so that a pending local deletion is neither lost nor
 * pointlessly sent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Entity : JournalingObject
    {
        protected string _localIdentifer;
        public Entity(bool journalLocalID)
        {
            CreatedAt = DateTime.Now;
            UpdatedAt = CreatedAt;

            // The LocalID setter journals "local_identifier", so passing false assigns the field
            // directly and keeps the new id out of the journal.
            if (journalLocalID)
            {
                LocalID = LocalIdentifier.Create(this);
            }
            else
            {
                _localIdentifer = LocalIdentifier.Create(this);
            }            
        }

        public string LocalID
        {
            get
            {
                return _localIdentifer;
            }
            set
            {
                _localIdentifer = value;
                JournalAdd("local_identifier", _localIdentifer);
            }
        }

        public virtual string RemoteID { get; set; }

        public string UserID { get; set; }

        public DateTime? DeletedAt { get; set; }

        public DateTime? CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }

        [XmlIgnore]
        public bool IsDeleted
        {
            get
            {
                return DeletedAt != null;
            }
        }

        public override bool NeedsSync()
        {
            // Deleted with no RemoteID means the entity never reached the server, so there is
            // nothing to sync.
            if (IsDeleted 
             && String.IsNullOrEmpty(RemoteID))
            {
                return false;
            }

            return base.NeedsSync();
        }

        public void Delete()
        {
            Delete(DateTime.Now);
        }

        public void Delete(DateTime deletedAt)
        {
            Delete(deletedAt, true);
        }

        protected virtual void Delete(DateTime deletedAt, bool journal)
        {
            // Only the first deletion time is kept; later calls, local or applied, do nothing.
            if (DeletedAt == null)
            {
                DeletedAt = deletedAt;

                if (journal)
                {
                    JournalAdd("deleted_at", deletedAt);
                }
            }
        }

        public virtual void FixupRemoteId(Change change) { }

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            // The dictionary must contain "id", or the indexer throws; a non-string id gives a
            // null RemoteID.
            RemoteID = values["id"] as string;
            
            // Unlike deleted_at, these timestamps are applied whenever present, even if a local
            // change of the same name is journaled.
            if (values.ContainsKey("created_at"))
            {
                CreatedAt = (DateTime?)values["created_at"];
            }

            if (values.ContainsKey("updated_at"))
            {
                UpdatedAt = (DateTime?)values["updated_at"];
            }

            // Skipped while a local "deleted_at" is still journaled. Otherwise the server's
            // deletion is applied with journal set to false, so it is not recorded as a client
            // change.
            if (ShouldApplyValue(values, "deleted_at"))
            {
                DateTime? deletedAt = (DateTime?)values["deleted_at"];
                if (deletedAt != null)
                {
                    Delete(deletedAt.Value, false);
                }
            }
        }

        public virtual void SetUserID(string userId)
        {
            UserID = userId;
        }
    }
}
