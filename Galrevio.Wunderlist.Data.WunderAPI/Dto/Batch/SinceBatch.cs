/*
 * A batch that refreshes every section of an Update in a fixed order: lists, tasks, shares,
 * friends, services, reminders, events, user and settings. The parameterless form fetches
 * everything in full. The LastFetched form passes each stored fingerprint as a "since" value; user
 * and settings are fetched in full in both forms.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class SinceBatch : Batch
    {
        public SinceBatch()
            : base()
        {
            _operations.Add(new GetListsBatchOperation());
            _operations.Add(new GetTasksBatchOperation());
            _operations.Add(new GetSharesBatchOperation());
            _operations.Add(new GetFriendsBatchOperation());
            _operations.Add(new GetServicesBatchOperation());
            _operations.Add(new GetRemindersBatchOperation());
            _operations.Add(new GetEventsBatchOperation());
            _operations.Add(new GetMeBatchOperation());
            _operations.Add(new GetSettingsBatchOperation());
        }

        /// <summary>
        /// lastFetched must not be null; a null fingerprint inside it is still sent, as a null
        /// "since" entry.
        /// </summary>
        public SinceBatch(LastFetched lastFetched)
            : base()
        {
            _operations.Add(new GetListsSinceBatchOperation(lastFetched.Lists));
            _operations.Add(new GetTasksSinceBatchOperation(lastFetched.Tasks));
            _operations.Add(new GetSharesSinceBatchOperation(lastFetched.Shares));
            _operations.Add(new GetFriendsSinceBatchOperation(lastFetched.Friends));
            _operations.Add(new GetServicesSinceBatchOperation(lastFetched.Services));
            _operations.Add(new GetRemindersSinceBatchOperation(lastFetched.Reminders));
            _operations.Add(new GetEventsSinceBatchOperation(lastFetched.Events));
            _operations.Add(new GetMeBatchOperation());
            _operations.Add(new GetSettingsBatchOperation());
        }
    }
}
