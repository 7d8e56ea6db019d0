/*
 * Gathers the sections decoded from one batch response into a single object. An empty section
 * stands in for each one that is not passed in, so a freshly built Update has no null section.
 * LastFetched then extracts the fingerprints that the next SinceBatch needs.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class Update
    {
        /// <summary>
        /// Every argument is optional. UpdateCreator starts from new Update() and then replaces the
        /// sections one at a time through the setters.
        /// </summary>
        public Update(
            ListSection<ListResponse> lists = null, 
            ListSection<TaskResponse> tasks = null, 
            ListSection<ShareResponse> shares = null, 
            ListSection<FriendResponse> friends = null, 
            ListSection<ServiceResponse> services = null, 
            ListSection<ReminderResponse> reminders = null, 
            ListSection<EventResponse> events = null, 
            ItemSection<UserResponse> user = null, 
            ItemSection<Settings> settings = null)
        {
            this.Lists = lists ?? new ListSection<ListResponse>();
            this.Tasks = tasks ?? new ListSection<TaskResponse>();
            this.Shares = shares ?? new ListSection<ShareResponse>();
            this.Friends = friends ?? new ListSection<FriendResponse>();
            this.Services = services ?? new ListSection<ServiceResponse>();
            this.Reminders = reminders ?? new ListSection<ReminderResponse>();
            this.Events = events ?? new ListSection<EventResponse>();
            this.User = user ?? new ItemSection<UserResponse>();
            this.Settings = settings ?? new ItemSection<Settings>();
        }

        /// <summary>
        /// Built anew on each read, from the fingerprints of the seven list sections only. User and
        /// Settings are not included, even though ItemSection has a Fingerprint. A section that was
        /// defaulted or built from a non-array body has a null fingerprint, so its entry here is
        /// null.
        /// </summary>
        public LastFetched LastFetched
        {
            get
            {
                return new LastFetched()
                           {
                               Lists = this.Lists.Fingerprint,
                               Tasks = this.Tasks.Fingerprint,
                               Shares = this.Shares.Fingerprint,
                               Friends = this.Friends.Fingerprint,
                               Services = this.Services.Fingerprint,
                               Reminders = this.Reminders.Fingerprint,
                               Events = this.Events.Fingerprint,
                           };
            }
        }

        public ListSection<ListResponse> Lists { get; set; }
        public ListSection<TaskResponse> Tasks { get; set; }
        public ListSection<ShareResponse> Shares { get; set; }
        public ListSection<FriendResponse> Friends { get; set; }
        public ListSection<ServiceResponse> Services { get; set; }
        public ListSection<ReminderResponse> Reminders { get; set; }
        public ListSection<EventResponse> Events { get; set; }
        public ItemSection<UserResponse> User { get; set; }
        public ItemSection<Settings> Settings { get; set; }
    }
}
