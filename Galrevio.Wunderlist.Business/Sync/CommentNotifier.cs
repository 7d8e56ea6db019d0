/*
 * Builds a notification from the task's remote id and title, adds it to the workspace's
 * notifications and publishes it on the notification updates stream.
 */
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Tells the user about comments on a task that arrives with unread comments, by a local
    /// notification that is never synced.
    /// </summary>
    public class CommentNotifier
    {
        private readonly Workspace _workspace;
        private readonly IUpdates<Notification> _updates;

        public CommentNotifier(IWorkspaceProvider workspace, IUpdates<Notification> updates)
        {
            _workspace = workspace.Workspace;
            _updates = updates;
        }

        public void OnTaskCreated(Task task)
        {
            // A task with no unread comments, or one that already has an injected comment
            // notification for its remote id, gets nothing. For example, a task arriving again
            // with 3 unread while its notification stands adds no second one.
            if (task.UnreadCommentsCount == 0 || _workspace.Notifications.Any(n => n.ResourceType == Notification.InjectedCommentResourceType && n.ResourceID == task.RemoteID))
            {
                return;
            }

            var notification = new Notification
            {
                ResourceType = Notification.InjectedCommentResourceType,
                ResourceID = task.RemoteID,
                AffectedTask = task.RemoteID,
                Message = task.Title,
            };
            // Added before it is published, so subscribers already find it in the workspace.
            _workspace.AddNotification(notification);
            _updates.Update(notification);
        }
    }
}
