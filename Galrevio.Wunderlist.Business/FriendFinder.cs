/*
 * Resolves IDs and providers to IFriend objects. The signed-in user from settings is returned when
 * the ID is their own, and other IDs are looked up among the workspace's friends. FindOrDefault
 * and GetAuthor build placeholder Friend objects when Find returns nothing. GetAssignee gives null
 * for tasks with no assignee.
 */
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    public class FriendFinder : IFriendFinder
    {
        private readonly Workspace _workspace;
        private readonly User _user;

        public FriendFinder(IWorkspaceProvider workspace, ISettingsProvider settings)
        {
            _workspace = workspace.Workspace;
            _user = settings.User;
        }

        public User Me
        {
            get { return _user; }
        }

        /// <summary>
        /// A bare ID is wrapped with the Unknown provider type, which lets Find compare it against
        /// the user's RemoteID.
        /// </summary>
        public IFriend Find(string wunderlistId)
        {
            return Find(new Provider(wunderlistId, Provider.ProviderType.Unknown));
        }

        public IFriend FindOrDefault(string wunderlistId)
        {
            return FindOrDefault(new Provider(wunderlistId, Provider.ProviderType.Unknown));
        }

        public IFriend Find(Provider id)
        {
            // The user matches either by equal provider or, for Unknown-type IDs, by RemoteID, so
            // Find("42") returns the user when RemoteID is "42".
            if (_user.Provider == id || (id.Type == Provider.ProviderType.Unknown && IsMe(id.ID)))
            {
                return _user;
            }

            var friend = _workspace.FriendByID(id);

            return friend;
        }

        public IFriend FindOrDefault(Provider id)
        {
            // The placeholder has an empty name but keeps the requested ID.
            var friend = Find(id) ?? new Friend(string.Empty, id);

            return friend;
        }

        public IFriend GetAssignee(Task task)
        {
            // A null or empty AssigneeID means the task is unassigned and gives null rather than a
            // placeholder.
            return string.IsNullOrEmpty(task.AssigneeID)
                ? null
                : FindOrDefault(task.AssigneeID);
        }

        public IFriend GetAuthor(Comment comment)
        {
            // The fallback author takes its name and avatar from the comment itself.
            var author = Find(comment.CreatedById) ?? new Friend(comment.CreatedByName, comment.CreatedById, Provider.ProviderType.Unknown){AvatarUri = comment.CreatedByAvatar};
            return author;
        }

        public bool IsMe(string wunderlistId)
        {
            return _user.RemoteID == wunderlistId;
        }
    }
}
