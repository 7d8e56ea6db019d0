/*
 * Holds the lists, tasks, reminders and notifications waiting to be pushed, plus the changed user
 * and user settings, all set once at construction.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// What waits to be pushed; User and UserSettings are null when unchanged.
    /// </summary>
    public class UnsyncedItems
    {
        public UnsyncedItems(IEnumerable<TaskList> lists, IEnumerable<Task> tasks, IEnumerable<Reminder> reminders,
            IEnumerable<Notification> notifications, User user, UserSettings userSettings)
        {
            // The sequences are kept as given, not copied, so a lazy query runs again each time a
            // caller enumerates it.
            Lists = lists;
            Tasks = tasks;
            Reminders = reminders;
            Notifications = notifications;
            User = user;
            UserSettings = userSettings;
        }

        public IEnumerable<TaskList> Lists { get; private set; }
        public IEnumerable<Task> Tasks { get; private set; }
        public IEnumerable<Reminder> Reminders { get; private set; }
        public IEnumerable<Notification> Notifications { get; private set; }
        public User User { get; private set; }
        public UserSettings UserSettings { get; private set; }
    }
}
