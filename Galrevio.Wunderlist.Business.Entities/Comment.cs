/*
 * Holds a comment on a task: its local and remote ids, text, author details and a sync state.
 * Changing the state through SetState also publishes a CommentStateChanged event, so listeners
 * learn of each transition. ApplyValues copies entries from a key/value dictionary onto the
 * properties.
 */
using System;
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Comment
    {
        public const int TextMaxLength = 1000;

        /// <summary>
        /// Chains to the state constructor first, so State and LocalID are set before both
        /// timestamps get the same local time.
        /// </summary>
        public Comment() : this(CommentSyncState.Initial)
        {
            LocalCreatedAt = DateTime.Now;
            CreatedAt = LocalCreatedAt;
        }

        /// <summary>
        /// Leaves LocalCreatedAt at DateTime.MinValue, which is what lets ApplyValues later fill it
        /// from "local_created_at".
        /// </summary>
        public Comment(CommentSyncState state)
        {
            State = state;
            LocalID = LocalIdentifier.Create("Message");
        }

        public string LocalID { get; set; }

        public string TaskId { get; set; }

        public string RemoteID { get; set; }

        public string Text { get; set; }

        public DateTime CreatedAt { get; set; }

        public String CreatedById { get; set; }

        public String CreatedByName { get; set; }

        public String CreatedByAvatar { get; set; }

        public CommentSyncState State { get; set; }

        public DateTime LocalCreatedAt { get; set; }

        /// <summary>
        /// Assigning State directly skips the event; only this method notifies listeners.
        /// </summary>
        public void SetState(CommentSyncState state)
        {
            State = state;
            Galrevio.Wunderlist.Common.Events.Current.Publish(new CommentStateChanged(this));
        }

        /// <summary>
        /// Each key overwrites its property whenever present, with no journal check. The "as
        /// string" casts turn a non-string value into null, and dates are converted to local time.
        /// </summary>
        public void ApplyValues(Dictionary<string, object> values)
        {
            if (ShouldApplyValue(values, "channel_id"))
            {
                TaskId = values["channel_id"] as string;
            }

            if (ShouldApplyValue(values, "id"))
            {
                RemoteID = values["id"].ToString();
            }
            if (ShouldApplyValue(values, "text"))
            {
                Text = values["text"] as string;
            }
            if (ShouldApplyValue(values, "created_at"))
            {
                CreatedAt = ((DateTime)values["created_at"]).ToLocalTime();
            }
            if (ShouldApplyValue(values, "author/id"))
            {
                CreatedById = values["author/id"] as string;
            }
            if (ShouldApplyValue(values, "author/name"))
            {
                CreatedByName = values["author/name"] as string;
            }
            if (ShouldApplyValue(values, "author/avatar"))
            {
                CreatedByAvatar = values["author/avatar"] as string;
            }
			// Only fills LocalCreatedAt while it is still MinValue and the value is not null. A
			// comment built with the parameterless constructor already has a local time, so this
			// branch never replaces it.
			if(ShouldApplyLocalCreatedAt(values, "local_created_at"))
			{
				LocalCreatedAt = ((DateTime)values["local_created_at"]).ToLocalTime();
			}
        }

        public bool BelongsTo(Task task)
        {
            // Matches on either of the task's ids, since TaskId may hold the local id before the
            // task has a remote one; an empty TaskId never matches.
            return task != null && !String.IsNullOrEmpty(TaskId) && (TaskId == task.LocalID || TaskId == task.RemoteID);
        }

        private static bool ShouldApplyValue(Dictionary<string, object> values, string id)
        {
            return values.ContainsKey(id);
        }
		
		private bool ShouldApplyLocalCreatedAt(Dictionary<string, object> values, string id)
		{
			return LocalCreatedAt == DateTime.MinValue && ShouldApplyValue(values, id) && values[id] != null;
		}
    }
}
