/*
 * Kinds of event a notification stems from: share changes, task changes, and two account states.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public enum NotificationTrigger
    {
        None,
        ShareCreated,
        ShareAccepted,
        ShareUpdated,
        ShareDeleted,
        ShareLeft,
        TaskCreated,
        TaskCompleted,
        TaskUncompleted,
        TaskUpdated,
        TaskDeleted,
        SystemUnconfirmed,
        SystemRegistered,
    }
}
