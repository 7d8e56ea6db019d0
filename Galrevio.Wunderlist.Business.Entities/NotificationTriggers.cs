/*
 * Defines the string trigger names in "resource:action" form and an extension method that maps the
 * obsolete NotificationTrigger enum onto them.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public static class NotificationTriggers
    {
        public const string ShareCreated = "share:created";
        public const string ShareAccepted = "share:accepted";
        public const string ShareUpdated = "share:updated";
        public const string ShareDeleted = "share:deleted";
        public const string ShareLeft = "share:left";
        public const string TaskCreated = "task:created";
        public const string TaskCompleted = "task:completed";
        public const string TaskUncompleted = "task:uncompleted";
        public const string TaskUpdated = "task:updated";
        public const string TaskDeleted = "task:deleted";
        public const string SystemUnconfirmed = "system:unconfirmed";
        public const string SystemRegistered = "system:registered";
        /// <summary>
        /// The conversion below has no case for this constant, so a Notification only gets
        /// "system:message" when TriggerType is assigned directly.
        /// </summary>
        public const string SystemMessage = "system:message";

        /// <summary>
        /// Maps each enum member to the constant of the same name; for example
        /// NotificationTrigger.TaskCompleted becomes "task:completed". Notification.TriggerType
        /// calls it when no string value has been stored.
        /// </summary>
        public static string ToTriggerType(this NotificationTrigger trigger)
        {
            switch (trigger)
            {
                case NotificationTrigger.ShareCreated:
                    return NotificationTriggers.ShareCreated;
                case NotificationTrigger.ShareAccepted:
                    return NotificationTriggers.ShareAccepted;
                case NotificationTrigger.ShareUpdated:
                    return NotificationTriggers.ShareUpdated;
                case NotificationTrigger.ShareDeleted:
                    return NotificationTriggers.ShareDeleted;
                case NotificationTrigger.ShareLeft:
                    return NotificationTriggers.ShareLeft;
                case NotificationTrigger.TaskCreated:
                    return NotificationTriggers.TaskCreated;
                case NotificationTrigger.TaskCompleted:
                    return NotificationTriggers.TaskCompleted;
                case NotificationTrigger.TaskUncompleted:
                    return NotificationTriggers.TaskUncompleted;
                case NotificationTrigger.TaskUpdated:
                    return NotificationTriggers.TaskUpdated;
                case NotificationTrigger.TaskDeleted:
                    return NotificationTriggers.TaskDeleted;
                case NotificationTrigger.SystemUnconfirmed:
                    return NotificationTriggers.SystemUnconfirmed;
                case NotificationTrigger.SystemRegistered:
                    return NotificationTriggers.SystemRegistered;
                // Any member without a case falls here and yields an empty string, never null.
                // Notification.TriggerType then caches that empty string, so IsOpenInvitation and
                // IsOpenSystemMessage both report false for it.
                default:
                    return string.Empty;
            }
        }
    }
}
