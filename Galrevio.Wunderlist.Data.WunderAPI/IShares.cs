/*
 * Contract for list sharing. It lists shares overall or per list, shares with one or many
 * recipients, and removes, accepts or declines a share by id. It also lists friends.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IShares
    {
        // Index
        ShareResponse[] GetShares();
        ShareResponse[] GetShares(string listId);

        // Create
        ShareResponse Share(string listId, Recipient recipient);
        ShareResponse[] Share(string listId, Recipients recipients);

        // Destroy
        void UnShare(string shareId);

        // Custom methods
        ShareResponse AcceptShare(string shareId);

        void DeclineShare(string shareId);

        Friend[] GetFriends();
    }
}
