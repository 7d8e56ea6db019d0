/*
 * Notification entity filled from server data, with sender details and text placeholders. Only
 * Read is journaled when set locally; OnApplyValues writes it from server values without a journal
 * entry. TriggerType falls back to converting the obsolete Trigger enum the first time it is read
 * and caches that result. Notifications whose ResourceType is InjectedComment never report a need
 * to sync.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Notification : Entity
    {
        public const string InjectedCommentResourceType = "InjectedComment";

        #region Placeholder

        public class Placeholder
        {
            public string Key { get; set; }
            public string Text { get; set; }
            public string ResourceType { get; set; }
            public string ResourceId { get; set; }
        }

        #endregion

        #region General
        private bool _read;
        private string _triggerType;

        public Notification() : base(false)
        {
            Placeholders = new List<Placeholder>();
        }

        public bool Read
        {
            get { return _read; }
            // Journals on every assignment, even when the value does not change.
            set { _read = value; JournalAdd("read", value);}
        }

        public bool UserNotified { get; set; }

        [Obsolete("This property is deprecated. Please use the TriggerType property (string) instead.")]
        public NotificationTrigger Trigger { get; set; }

        public string TriggerType
        {
            get
            {
                // The converted value is cached, so later changes to Trigger are not seen. An
                // unmapped enum value caches an empty string.
                return _triggerType ?? (_triggerType = NotificationTriggers.ToTriggerType(this.Trigger));
            }

            set { _triggerType = value; }
        }

        public string Message { get; set; }
        public string SenderName { get; set; }
        public string SenderAvatarUri { get; set; }
        public string ResourceType { get; set; }
        public string ResourceID { get; set; }
        public string AffectedTask { get; set; }
        public bool? Accepted { get; set; }
        public List<Placeholder> Placeholders { get; set; }
        public string Link { get; set; }

        #endregion

        #region Logic

        public bool IsOpenInvitation
        {
            get
            {
                // A null Accepted means no answer is recorded, and the notification does not count
                // as an open invitation.
                return TriggerType == NotificationTriggers.ShareCreated && Accepted != null && !Accepted.Value;
            }
        }

        public bool IsOpenSystemMessage
        {
            get
            {
                // Counts only system messages that have a link and are still unread.
                return TriggerType == NotificationTriggers.SystemMessage && !String.IsNullOrEmpty(this.Link) && !Read;
            }
        }

        public override bool NeedsSync()
        {
            // Both conditions must hold; an InjectedComment notification is never synced, whatever
            // the base reports.
            return ResourceType != InjectedCommentResourceType && base.NeedsSync();
        }

        #endregion

        #region Journaling

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);
            if (ShouldApplyValue(values, "read"))
            {
                // Writes the field directly, so a value from the server does not create a journal
                // entry.
                _read = (bool)values["read"];
            }
        }
        #endregion
    }
}
