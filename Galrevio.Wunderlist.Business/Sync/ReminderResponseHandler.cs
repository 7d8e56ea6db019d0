/*
 * Applies reminder DTOs from the server to the workspace's reminders. A DTO with DeletedAt marks
 * the matching reminder deleted. Otherwise the reminder is looked up within its task by remote id
 * and then updated or created, with the values passed to ApplyValues as a key/value dictionary. A
 * reminder whose task is not in the workspace is skipped, and null is returned for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Reminder = Galrevio.Wunderlist.Business.Entities.Reminder;

namespace Galrevio.Wunderlist.Business.Sync
{
	public class ReminderResponseHandler : SyncResponseHandler<Reminder, ReminderResponse>
	{
		private readonly Workspace _workspace;
		private readonly SyncSettings _syncSettings;

		public ReminderResponseHandler(IWorkspaceProvider workspace, ISettingsProvider settings)
		{
			_workspace = workspace.Workspace;
			_syncSettings = settings.SyncSettings;
		}

		public override void Store(IEnumerable<ReminderResponse> reminders, bool ignoreIfOutdated = false)
		{
			foreach (var dto in reminders)
			{
				Store(dto, ignoreIfOutdated);
			}
		}

		public override Reminder Store(ReminderResponse dto, bool ignoreIfOutdated = false)
		{
			if (dto.DeletedAt.HasValue)
				return DeleteReminder(dto.RemoteID, dto.DeletedAt.Value);
			return CreateOrUpdateReminder(dto, ignoreIfOutdated);
		}

		private Reminder DeleteReminder(string remoteId, DateTime deletedAt)
		{
			var reminderToDelete = _workspace.ReminderByRemoteID(remoteId);
			// An unknown remote id changes nothing and returns null.
			if (reminderToDelete != null)
				reminderToDelete.Delete(deletedAt);
			return reminderToDelete;
		}

		private Reminder CreateOrUpdateReminder(ReminderResponse dto, bool ignoreIfOutdated)
		{
			var task = _workspace.TaskByRemoteID(dto.TaskID);
			if (task == null)
			{
				return null;
			}

			var existingReminder = task.Reminders.FirstOrDefault(r => r.RemoteID == dto.RemoteID);
			if (existingReminder == null)
			{
				// Before the new reminder is made, every reminder already on the task is marked
				// deleted with the local time.
				if (task.Reminders.Count > 0)
				{
					task.Reminders.ForEach(r => r.DeletedAt = DateTime.Now);
				}
				existingReminder = new Reminder(false) { Task = task };
				UpdateEntity(existingReminder, dto);

				// Before the first completed sync, when LastSynced has no value, a new reminder
				// that is already due is marked fired.
				if (!_syncSettings.LastSynced.HasValue && existingReminder.IsDue)
					existingReminder.Fired = true;
			}
			else if (!ignoreIfOutdated || String.IsNullOrEmpty(existingReminder.RemoteID) || (dto.UpdatedAt >= existingReminder.UpdatedAt))
			{
				// With ignoreIfOutdated set, an existing reminder that has a remote id is
				// overwritten only when the DTO's UpdatedAt is equal or newer.
				UpdateEntity(existingReminder, dto);
			}

			return existingReminder;
		}

		public override void UpdateEntity(Reminder reminder, ReminderResponse dto)
		{
			reminder.ApplyValues(ToDictionary(dto));
		}

		private static Dictionary<string, object > ToDictionary(ReminderResponse dto)
		{
			// When called from Store this path is reached only with DeletedAt null, so deleted_at
			// is null here.
			return new Dictionary<string, object>
			{
				{ "id",			dto.RemoteID },
				{ "user_id",    dto.UserID },
				{ "created_at", dto.CreatedAt },
				{ "deleted_at", dto.DeletedAt },
				{ "updated_at", dto.UpdatedAt },
				{ "date",		dto.Date },
			};
		}
	}
}
