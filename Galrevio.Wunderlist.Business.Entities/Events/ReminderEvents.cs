/*
 * Defines reminder events: a concrete base holding the Reminder, set only in the constructor, and
 * two subclasses that differ from it and from each other only by type, which is what
 * ReminderEvents<T...> filters on.
 */
namespace Galrevio.Wunderlist.Business.Entities.Events
{
    // ReminderEvent base class
    public class ReminderEvent
    {
        public ReminderEvent(Reminder reminder)
        {
            this.Reminder = reminder;
        }

        public Reminder Reminder { get; private set; }
    }

    // ReminderDateChanged - base ReminderEvent class
    public class ReminderDateChanged : ReminderEvent
    {
        public ReminderDateChanged(Reminder reminder)
            : base(reminder)
        { }
    }

    // ReminderDeleted - base ReminderEvent class
    public class ReminderDeleted : ReminderEvent
    {
        public ReminderDeleted(Reminder reminder)
            : base(reminder)
        { }
    }
}
