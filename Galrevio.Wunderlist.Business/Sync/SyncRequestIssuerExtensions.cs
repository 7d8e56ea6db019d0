/*
 * Builds an API batch operation from an entity's unsynced journal changes and passes batch
 * outcomes back to its journal. Changes are folded into one name-to-value map. The entity's type
 * and state then choose the operation: a deleted entity gives a delete, one with no remote ID
 * gives a create, and any other entity gives an update. User and settings objects always update
 * fixed paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;

namespace Galrevio.Wunderlist.Business.Sync
{
    public static class SyncRequestIssuerExtensions
    {
        /// <summary>
        /// Copied into a list so that building the operation and the later commit or cancel all
        /// work on one fixed set of changes.
        /// </summary>
        public static List<Change> Changes(this JournalingObject entity)
        {
            return entity.Journal.UnsyncedChanges().ToList<Change>();
        }

        public static BatchOperation DetermineOperation(this JournalingObject entity, List<Change> changes)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            foreach (Change change in changes)
            {
                // Runs for each change before its name and value are read into the map.
                if (entity is Entities.Entity)
                {
                    (entity as Entities.Entity).FixupRemoteId(change);
                }

                // A later change to the same name overwrites an earlier one; for example, title
                // "a" and then title "b" gives a map holding only title "b".
                if (parameters.ContainsKey(change.Name))
                {
                    parameters[change.Name] = change.Value;
                }
                else
                {
                    parameters.Add(change.Name, change.Value);
                }
            }
            // The map is empty only when there were no changes at all; committing that list and
            // returning null makes the caller skip the entity.
            if (parameters.Count == 0)
            {
                entity.CommitChanges(changes);
                return null;
            }
            return SyncRequestIssuerExtensions.MakeOperation(entity, parameters);
        }

        private static BatchOperation MakeOperation(JournalingObject entity, Dictionary<string, object> parameters)
        {
            if (entity is User)
            {
                return new UpdateBatchOperation("me", parameters);
            }
            if (entity is UserSettings)
            {
                return new UpdateBatchOperation("me/settings", parameters);
            }
            if (entity is Entities.Entity)
            {
                return SyncRequestIssuerExtensions.MakeOperation(entity as Entities.Entity, parameters);
            }
            throw new NotImplementedException(string.Format("Not supported type '{0}'", new object[]
			{
				entity.GetType().Name
			}));
        }

        private static BatchOperation MakeOperation(Entities.Entity entity, Dictionary<string, object> parameters)
        {
            // Deletion is checked before the remote ID, and the parameters are not sent with a
            // delete.
            if (entity.IsDeleted)
            {
                return new DeleteBatchOperation(entity.RemoteID);
            }
            if (string.IsNullOrEmpty(entity.RemoteID))
            {
                return SyncRequestIssuerExtensions.MakeCreateOperation(entity, parameters);
            }
            return new UpdateBatchOperation(entity.RemoteID, parameters);
        }

        private static BatchOperation MakeCreateOperation(Entities.Entity entity, Dictionary<string, object> parameters)
        {
            if (entity is Business.Entities.TaskList)
            {
                return new CreateListBatchOperation(parameters);
            }
            Entities.Task task = entity as Entities.Task;
            if (task != null)
            {
                return new CreateTaskBatchOperation(parameters);
            }
            Reminder reminder = entity as Reminder;
            if (reminder != null)
            {
                Entities.Task taskEntity = reminder.Task;
                // The parent is the task's remote ID, or its local ID while the task has no remote
                // ID.
                string parentId = string.IsNullOrEmpty(taskEntity.RemoteID) ? taskEntity.LocalID : taskEntity.RemoteID;
                return new CreateReminderBatchOperation(parentId, parameters);
            }
            throw new NotImplementedException("Unsupported entity type");
        }

        public static void CommitChanges(this JournalingObject entity, IEnumerable<Change> changes)
        {
            entity.Journal.CommitSync(changes);
        }

        public static void CancelChanges(this JournalingObject entity, IEnumerable<Change> changes)
        {
            entity.Journal.CancelSync(changes);
        }
    }
}
