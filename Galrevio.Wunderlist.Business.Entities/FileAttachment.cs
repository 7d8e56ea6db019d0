/*
 * Models a file attached to a task, with its server metadata, transfer state, soft deletion and
 * image previews. A state change, a deletion or an added preview each publishes an event through
 * the shared Events.Current publisher, after the entity has been updated. ApplyValues reads a
 * dictionary keyed by server field names and copies only the keys that are present. After those
 * copies it may move the state from RemoteOnlyNotUploaded to RemoteOnly. Previews sit in a private
 * list locked on its SyncRoot; GetPreview picks the one with the largest resolution, and
 * AddPreview either updates that one in place or appends the new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Common.Localization;

namespace Galrevio.Wunderlist.Business.Entities
{
    [XmlInclude(typeof(Preview))]
    public class FileAttachment
    {
        #region properties

        private List<Preview> _previews = new List<Preview>();

        public string LocalID { get; set; }

        public string RemoteID { get; set; }

        public string TaskId { get; set; }

        public string Name { get; set; }

        [XmlIgnore]
        public string CleanedName
        {
            // Replaces each character that Path reports as invalid in file names with '-'; on
            // Windows, for example, "a/b:c" becomes "a-b-c". Name must be non-null, because
            // Replace is called on it.
            get { return Path.GetInvalidFileNameChars().Aggregate(Name, (current, invalidChar) => current.Replace(invalidChar, '-')); }
        }

        public DateTime UploadedAt { get; set; }

        public string UploadedById{ get; set; }

        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Derived from DeletedAt and not stored, so setting DeletedAt directly also changes this
        /// value.
        /// </summary>
        public bool IsDeleted { get { return DeletedAt != null; } }

        public string ReadAddress { get; set; }

        public string StorageKey { get; set; }

        public int TransferProgress { get; set; }

        public FileAttachmentState State { get; set; }

        public long? FileSize { get; set; }

        public string MimeType { get; set; }

        public DateTime ReadAddressExpiresAt { get; set; }

        #endregion
        #region methods

        public void SetState(FileAttachmentState state)
        {
            State = state;
            // Published after State is assigned, so subscribers that read the attachment see the
            // new state.
            Galrevio.Wunderlist.Common.Events.Current.Publish(new FileStateChanged(this));
        }

        public void Delete()
        {
            // Uses local time, not UTC.
            Delete(DateTime.Now);
        }


        public void Delete(DateTime deletedAt)
        {
            // A second delete keeps the first timestamp and publishes no further FileDeleted
            // event.
            if (DeletedAt != null) return;

            DeletedAt = deletedAt;
            Galrevio.Wunderlist.Common.Events.Current.Publish(new FileDeleted(this));
        }

        #endregion
        #region constructors

        public FileAttachment()
            : this(FileAttachmentState.Initial)
        {
        }

        public FileAttachment(FileAttachmentState state)
        {
            State = state;
            // Every new instance gets a fresh GUID storage key and a new local id of type
            // "Attachment".
            StorageKey = Guid.NewGuid().ToString();
            LocalID = LocalIdentifier.Create("Attachment");
        }

        #endregion

        #region Previews

        public Preview[] Previews
        {
            get
            {
                // Returns a copy, so changing the returned array does not change the stored
                // previews.
                return _previews.ToArray();
            }
            set
            {
                // Stores a new list built from the array; a null array throws
                // ArgumentNullException from ToList.
                _previews = value.ToList();
            }
        }
        #endregion

        #region Helper

        public bool BelongsTo(Task task)
        {
            // Matches when TaskId equals either the task's local or remote id; an empty TaskId
            // never matches.
            return (task != null && !string.IsNullOrEmpty(TaskId) && (this.TaskId == task.LocalID || this.TaskId == task.RemoteID));
        }

        public void ApplyValues(Dictionary<string, object> values)
        {
            if (ShouldApplyValue(values, "id"))
            {
                // ToString accepts a numeric id as well as a string id.
                RemoteID = values["id"].ToString();
            }

            if (ShouldApplyValue(values, "read/url"))
            {
                ReadAddress = values["read/url"] as string;
            }

            if (ShouldApplyValue(values, "read/expires"))
            {
                // The value must be a boxed long, or the unboxing cast throws; it is converted
                // from seconds by UnixTime.FromSeconds.
                ReadAddressExpiresAt = UnixTime.FromSeconds((long)values["read/expires"]);
            }

            if(ShouldApplyValue(values, "file/size"))
            {
                // Accepts a boxed long or null; any other boxed type throws InvalidCastException.
                FileSize = (long?) values["file/size"];
            }

            if (ShouldApplyValue(values, "file/name"))
            {
                Name = values["file/name"] as string;
            }

            if (ShouldApplyValue(values, "file/type"))
            {
                MimeType = values["file/type"] as  string;
            }

            if(ShouldApplyValue(values, "created_by_id"))
            {
                UploadedById = values["created_by_id"] as string;
            }

            if (ShouldApplyValue(values, "resource_id"))
            {
                TaskId = values["resource_id"] as string;
            }

            if(ShouldApplyValue(values, "created_at"))
            {
                // The value must already be a DateTime; a string here throws InvalidCastException.
                UploadedAt = (DateTime) values["created_at"];
            }

            // Runs after the field copies and uses the current State together with the raw "state"
            // value.
            if (ShouldApplyState(State, values))
            {
                SetState(FileAttachmentState.RemoteOnly);
            }
        }
        private static bool ShouldApplyState(FileAttachmentState state, Dictionary<string, object> values)
        {
            // Only an attachment still waiting in RemoteOnlyNotUploaded can be promoted.
            if (state == FileAttachmentState.RemoteOnlyNotUploaded)
            {
                if (values.ContainsKey("state") && values["state"] != null)
                {
                    int intState = 0;
                    // Parsing ToString() accepts both a boxed int and its text form. A value that
                    // is not numeric leaves the state unchanged.
                    if (int.TryParse(values["state"].ToString(), out intState))
                    {
                        return intState == (int)FileAttachmentState.RemoteOnly;
                    }
                }
            }
            return false;
        }

        public void AddPreview(Preview preview)
        {
            var existingPreview = GetPreview();

            // Only the largest current preview is compared. If the new one has the same area, for
            // example 200x100 against 100x200 (both 20000), that entry is overwritten. Otherwise
            // the new preview is appended, even when it is smaller.
            if (existingPreview != null && existingPreview.Resolution == preview.Resolution)
            {
                existingPreview.Update(preview);
            }
            else
            {
                lock (((ICollection)_previews).SyncRoot)
                {
                    _previews.Add(preview);
                }
            }

            // Published in both branches, whether the preview was updated or appended.
            Galrevio.Wunderlist.Common.Events.Current.Publish(new FilePreviewAdded(this));
        }

        public Preview GetPreview()
        {
            lock (((ICollection)_previews).SyncRoot)
            {
                // On an empty list FirstOrDefault never runs the predicate and returns null.
                // Otherwise it returns the first preview whose area equals the maximum.
                return _previews.FirstOrDefault(x => x.Resolution == _previews.Max(y => y.Resolution));
            }
        }

        private static bool ShouldApplyValue(Dictionary<string, object> values, string id)
        {
            // Only the presence of the key is checked, so a key holding null is still applied.
            return values.ContainsKey(id);
        }
        #endregion
    }
}
