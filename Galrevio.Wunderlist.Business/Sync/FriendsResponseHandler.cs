/*
 * Turns API friend responses into Friend entities and stores them in the workspace, matching
 * existing friends by their provider ids. A response's non-empty ID, email and Facebook fields
 * each become a provider, and one more is added for a non-Wunderlist provider type. A
 * FacebookFriend that matches an existing entry replaces it after taking over its providers. A
 * plain Friend that matches updates the existing entry in place, and the plain path skips any
 * friend that carries the user's own provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Friend = Galrevio.Wunderlist.Business.Entities.Friend;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FriendsResponseHandler
    {
        private readonly Workspace _workspace;
        private readonly User _user;

        public FriendsResponseHandler(IWorkspaceProvider workspace, ISettingsProvider settings)
        {
            _workspace = workspace.Workspace;
            _user = settings.User;
        }


        /// <summary>
        /// An empty sequence stores nothing. If one response has an unknown provider type, the
        /// exception stops the remaining items.
        /// </summary>
        public void Store(IEnumerable<FriendResponse> friends)
        {
            foreach (var friend in friends)
            {
                Store(friend);
            }
        }

        public void Store(FriendResponse response)
        {
            // CreateFriend returns a Friend, so this call goes to the internal StoreFriend(Friend)
            // overload, not the FacebookFriend one.
            StoreFriend(CreateFriend(response));
        }

        public void StoreFriend(FacebookFriend friend, string avatarAddress = null)
        {
            var existing = _workspace.FriendByID(friend.Providers);

            if (existing == null)
            {
                _workspace.AddFriend(friend);
            }
            else
            {
                // Merging the old entry's providers into the new friend before the swap keeps ids
                // known only on the old entry.
                friend.MergeProviders(existing.Providers);
                _workspace.RemoveFriend(existing);
                _workspace.AddFriend(friend);
            }

            // This is assigned after storing and always overwrites the avatar, so omitting
            // avatarAddress sets AvatarUri to null.
            friend.AvatarUri = avatarAddress;
        }

        internal void StoreFriend(Friend friend)
        {
            // A friend that shares any provider with the current user is not stored, so the user
            // is not added as their own friend through this path.
            if (friend.Providers.Contains(_user.Provider)) return;

            var existing = _workspace.FriendByID(friend.Providers);

            if (existing == null)
                _workspace.AddFriend(friend);
            else
                existing.Update(friend);
        }

        private Friend CreateFriend(FriendResponse response)
        {
            return new Friend(response.Name, CreateProviderIDs(response)) { AvatarUri = response.Avatar };
        }

        /// <summary>
        /// For example, ID "42" with an email and a null ProviderType yields a Wunderlist provider
        /// for 42 and an Email provider. With ProviderType "facebook", a Facebook provider built
        /// from ProviderID is also added alongside any Facebook field.
        /// </summary>
        private static IEnumerable<Provider> CreateProviderIDs(FriendResponse friend)
        {
            var ids = new List<Provider>();

            if (!string.IsNullOrEmpty(friend.ID))
                ids.Add(new Provider(friend.ID, Provider.ProviderType.Wunderlist));

            if (!string.IsNullOrEmpty(friend.Email))
                ids.Add(new Provider(friend.Email, Provider.ProviderType.Email));

            if (!string.IsNullOrEmpty(friend.Facebook))
                ids.Add(new Provider(friend.Facebook, Provider.ProviderType.Facebook));

            var providerType = ParseProviderType(friend.ProviderType);
            if (providerType != Provider.ProviderType.Wunderlist)
                ids.Add(new Provider(friend.ProviderID, providerType));

            return ids.ToArray();
        }

        private static Provider.ProviderType ParseProviderType(string providerType)
        {
            switch (providerType)
            {
                case null:
                    return Provider.ProviderType.Wunderlist;

                case "email":
                    return Provider.ProviderType.Email;

                case "facebook":
                    return Provider.ProviderType.Facebook;
            }

            // Any other value, including an empty string, throws an ArgumentException.
            throw new ArgumentException(string.Format("Unknown provider type: {0}", providerType), "providerType");
        }
    }
}
