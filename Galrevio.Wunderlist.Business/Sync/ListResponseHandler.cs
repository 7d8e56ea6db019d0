/*
 * Turns list responses from the sync API into local TaskList entities. Each response is matched to
 * an existing list by its remote ID and local identifier, or a new list is added to the workspace.
 * Its values are then copied over through a key/value map. The batch overload stores every
 * response first and tells observers once at the end, with the whole set.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class ListResponseHandler : SyncResponseHandler<TaskList, ListResponse>
    {
        private readonly IUpdates<TaskList> _updates;
        private readonly Workspace _workspace;

        public ListResponseHandler(IUpdates<TaskList> updates, IWorkspaceProvider workspace)
        {
            this._updates = updates;
            this._workspace = workspace.Workspace;
        }

        /// <summary>
        /// The result holds one list per input response, in input order. This includes lists that
        /// were skipped as outdated, so observers are also told about lists whose values did not
        /// change.
        /// </summary>
        public override void Store(IEnumerable<ListResponse> lists, bool ignoreIfOutdated = false)
        {
            var storedList = new List<TaskList>();

            foreach (var dto in lists)
            {
                storedList.Add(Store(dto, ignoreIfOutdated));
            }

            // inform observers after entire batch of entities is stored and updated
            this._updates.Update(storedList);
        }

        public override TaskList Store(ListResponse dto, bool ignoreIfOutdated = false)
        {
            var list = _workspace.ListByRemoteID(dto.RemoteID, dto.LocalIdentifier);

            // A list created here is added to the workspace before the outdated check runs. So a
            // response always leaves a matching list behind, even when its values are later
            // skipped.
            if (list == null)
            {
                list = new TaskList(false);
                _workspace.AddTaskList(list, null);
            }

            // Skips only when the caller asks for it, the local list already has a remote ID, the
            // response is older, and it is not a deletion. For example, a response updated at
            // 10:00 against a local list updated at 11:00 is ignored, but the same response with a
            // deleted date is applied.
            if (ignoreIfOutdated && 
                !string.IsNullOrEmpty(list.RemoteID) &&
                !(dto.UpdatedAt >= list.UpdatedAt) && !dto.DeletedAt.HasValue)
            {
                return list;
            }

            UpdateEntity(list, dto);

            return list;
        }

        public override void UpdateEntity(TaskList list, ListResponse dto)
        {
            list.ApplyValues(ToDictionary(dto));
        }

        /// <summary>
        /// The keys are the names that ApplyValues reads, so renaming one here breaks the copy of
        /// that field.
        /// </summary>
        private static Dictionary<string, object> ToDictionary(ListResponse dto)
        {
            return new Dictionary<string, object>
                {
                    {"id", dto.RemoteID},
                    {"user_id", dto.UserID},
                    {"created_at", dto.CreatedAt},
                    {"deleted_at", dto.DeletedAt},
                    {"updated_at", dto.UpdatedAt},
                    {"title", dto.Title},
                    {"position", dto.Position}
                };
        }

    }
}
