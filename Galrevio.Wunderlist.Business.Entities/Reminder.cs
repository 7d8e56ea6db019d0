/*
 * Models a task reminder: a date and a fired flag, due once the date has passed while it is
 * neither fired nor deleted. Date edits clear Fired, publish ReminderDateChanged and journal only
 * local edits; values received through OnApplyValues are not journaled. Task and the task's
 * Reminders collection are kept in step from either side.
 */
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Business.Entities.Events;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Reminder : Entity
    {
        private Task _task;

        public Reminder() : this(true)
        {
        }

        public Reminder(bool journalLocalID) : base(journalLocalID)
        {
        }

        public DateTime Date { get; set; }

        public bool Fired { get; set; }

        [XmlIgnore]
        public Task Task
        {
            get { return _task; }
            // The reference check ends the loop with the task's collection handler, which sets
            // this property again after the reminder is added to its Reminders.
            set  { if (object.ReferenceEquals(_task, value) == false) { SetTask(value); } }
        }

        public bool IsDue
        {
            get { return IsDeleted == false && Date <= DateTime.Now && Fired == false; }
        }

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            if (ShouldApplyValue(values, "date"))
            {
                // Incoming dates are converted to local time and applied without journaling.
                var date = ((DateTime)values["date"]).ToLocalTime();
                ChangeDate(date, false);
            }
        }

        public Reminder CreateCopy()
        {
            var reminder = new Reminder();
            reminder.ChangeDate(Date);
            return reminder;
        }

        public void ChangeDate(DateTime value)
        {
            ChangeDate(value, true);
        }

        private void ChangeDate(DateTime value, bool journal)
        {
            if (value != Date)
            {
                Date = value;
                // Moving the date rearms a fired reminder.
                Fired = false;

                Common.Events.Current.Publish(new ReminderDateChanged(this));

                if (journal)
                {
                    JournalAdd("date", Date.ToUniversalTime());
                }
            }
        }

        protected override void Delete(DateTime deletedAt, bool journal)
        {
            // Checked before base.Delete may change DeletedAt, so a repeat delete at the same time
            // publishes nothing.
            bool event_dispatch = DeletedAt != deletedAt;

            base.Delete(deletedAt, journal);

            if (event_dispatch)
            {
                Common.Events.Current.Publish(new ReminderDeleted(this));
            }
        }

        private void SetTask(Task value)
        {
            var previousValue = _task;
            // Set before the fixup so the old task's removal handler sees the link already gone
            // and leaves Task alone.
            _task = value;
            FixupTask(previousValue);
        }

        private void FixupTask(Task previousValue)
        {
            if (previousValue != null && previousValue.Reminders.Contains(this))
            {
                previousValue.Reminders.Remove(this);
            }

            if (Task != null && !Task.Reminders.Contains(this))
            {
                Task.Reminders.Add(this);
            }
        }
    }
}
