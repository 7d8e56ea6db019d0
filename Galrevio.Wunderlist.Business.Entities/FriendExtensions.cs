/*
 * Merges another Friend into an existing one: a non-empty name, email or avatar overwrites the
 * current value, and new providers are appended.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public static class FriendExtensions
    {
        public static void Update(this Friend friend, Friend other)
        {
            if (!string.IsNullOrEmpty(other.Name))
            {
                friend.Name = other.Name;
            }

            if (!string.IsNullOrEmpty(other.Email))
            {
                // other.Email may come from its email-provider fallback, in which case that id is
                // stored as this friend's explicit email.
                friend.Email = other.Email;
            }

            if (!string.IsNullOrEmpty(other.AvatarUri))
            {
                friend.AvatarUri = other.AvatarUri;
            }

            friend.MergeProviders(other.Providers);
        }

        public static void MergeProviders(this Friend friend, IEnumerable<Provider> providers)
        {
            foreach (Provider provider in providers)
            {
                // Relies on Provider equality. A duplicate inside the incoming sequence is skipped
                // once its first copy has been added.
                if (!friend.Providers.Contains(provider))
                {
                    friend.Providers.Add(provider);
                }
            }
        }
    }
}
