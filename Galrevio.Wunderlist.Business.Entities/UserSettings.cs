/*
 * Of the three settings, only the account locale is journaled. Inbox name and new-task location
 * change without a journal entry and are taken from the server. The constructor runs Reset, so
 * every instance starts with empty values, zeroed quota counters and a fresh journal.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    /// <summary>
    /// The account settings the client reads, and the quotas it counts locally. Pushed as
    /// me/settings; server values arrive through ApplyValues.
    /// </summary>
    public class UserSettings : JournalingObject
    {
        private string _accountLocale;

        public UserSettings()
        {
            Reset();
        }

        public string InboxName { get; set; }

        public string NewTaskLocation { get; set; }

        public string AccountLocale
        {
            get { return _accountLocale; }
            set
            {
                _accountLocale = value;
                // Every set records account_locale in the journal, even when the value is
                // unchanged.
                JournalAdd("account_locale", _accountLocale);
            }
        }

        public ConsumedQuota CommentsQuota { get; set; }
        public ConsumedQuota AssigningQuota { get; set; }
        public ConsumedQuota FilesQuota { get; set; }

        public void Reset()
        {
            InboxName = null;
            NewTaskLocation = null;
            // Writes the field, not the property, so a reset adds no journal entry.
            _accountLocale = null;
            CommentsQuota = new ConsumedQuota();
            AssigningQuota = new ConsumedQuota();
            FilesQuota = new ConsumedQuota();
            // A fresh journal drops any setting change not yet sent.
            Journal = new Journal();
        }

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            if (ShouldApplyValue(values, "inbox_name"))
            {
                InboxName = values["inbox_name"] as string;
            }
            if (ShouldApplyValue(values, "new_task_location"))
            {
                NewTaskLocation = values["new_task_location"] as string;
            }
            if (ShouldApplyValue(values, "account_locale"))
            {
                // Writes the field directly, so a value from the server is not journaled and sent
                // back.
                _accountLocale = values["account_locale"] as string;
            }
        }
    }
}
