/*
 * Merges event records from the API into the workspace notifications, matched by remote ID, and
 * publishes the affected notifications in one batch. A deleted event removes the matching
 * notification. Any other event updates the existing notification, or creates and adds a new one,
 * before its fields are copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class EventResponseHandler
    {
        private readonly Workspace _workspace;
        private readonly IUpdates<Notification> _updates;

        public EventResponseHandler(IWorkspaceProvider workspace, IUpdates<Notification> updates)
        {
            _workspace = workspace.Workspace;
            _updates = updates;
        }

        public void Store(IEnumerable<EventResponse> events)
        {
            var notificationsUpdated = new List<Notification>();
            foreach (var dto in events)
            {
                // A deleted event with no local notification adds null to the batch.
                notificationsUpdated.Add(Store(dto));
            }

            _updates.Update(notificationsUpdated);
        }

        private Notification Store(EventResponse dto)
        {
            if (dto.DeletedAt.HasValue)
            {
                return DeleteEvent(dto);
            }

            var entity = _workspace.Notifications.FirstOrDefault(n => n.RemoteID == dto.RemoteID);
            if (entity == null)
            {
                entity = new Notification();
                _workspace.AddNotification(entity);
            }

            UpdateEntity(entity, dto);

            return entity;
        }

        private void UpdateEntity(Notification notification, EventResponse dto)
        {
            // Only the ID, deletion time and read flag go through ApplyValues; the other fields
            // are set directly below.
            notification.ApplyValues(ToDictionary(dto));
            notification.CreatedAt = dto.CreatedAt;
            notification.TriggerType = dto.Trigger;
            notification.ResourceType = dto.ResourceType;
            notification.ResourceID = dto.ResourceID;
            notification.Accepted = IsAccepted(dto);
            // TriggeredBy is read without a null test, so each event must carry a sender.
            notification.SenderName = dto.TriggeredBy.Name;
            notification.SenderAvatarUri = dto.TriggeredBy.AvatarAddress;
            // Without an event message, the message, placeholders and link keep whatever values
            // the notification already had.
            if (dto.EventMessage == null) { return; }
            notification.Message = dto.EventMessage.Translation;
            if (dto.EventMessage.Placeholders != null)
            {
                // Each key is wrapped as a token, so key user becomes %{user}, with the text,
                // resource type and ID copied from the value. A null placeholder set keeps the
                // previous list.
                notification.Placeholders = dto.EventMessage.Placeholders
                    .Select(placeholder => new { placeholder, value = placeholder.Value })
                    .Select(pair => new Notification.Placeholder()
                    {
                        Key = "%{" + pair.placeholder.Key + "}",
                        Text = pair.value.Substring,
                        ResourceType = pair.value.Type,
                        ResourceId = pair.value.Id
                    }).ToList();
            }

            // The link is overwritten only when the data holds a link entry.
            if(dto.Data != null && dto.Data.ContainsKey("link"))
            {
                notification.Link = dto.Data["link"];
            }
        }

        private Notification DeleteEvent(EventResponse dto)
        {
            var notification = _workspace.Notifications.FirstOrDefault(n => n.RemoteID == dto.RemoteID);
            if (notification != null)
            {
                _workspace.RemoveNotification(notification);
            }
            return notification;
        }

        private bool? IsAccepted(EventResponse dto)
        {
            // Only share:created events get an acceptance state: true or false from the share's
            // AcceptedAt. The result is null when the trigger differs or the share is not in the
            // workspace.
            if (dto.Trigger != "share:created")
            {
                return null;
            }

            var share = _workspace.ShareByRemoteID(dto.ResourceID);
            if (share == null)
            {
                return null;
            }

            return share.AcceptedAt.HasValue;
        }

        private static Dictionary<string, object> ToDictionary(EventResponse dto)
        {
            return new Dictionary<string, object> {
                { "id", dto.RemoteID },
                { "deleted_at", dto.DeletedAt },
                { "read", dto.Read },
            };
        }
    }
}
