/*
 * Resolves friends by Wunderlist id or by provider, and exposes the current user. Find and
 * FindOrDefault form pairs, and further methods look up task assignees and comment authors.
 */
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IFriendFinder
    {
        User Me { get; }
        IFriend Find(string wunderlistId);
        IFriend FindOrDefault(string wunderlistId);
        IFriend Find(Provider id);
        IFriend FindOrDefault(Provider id);
        IFriend GetAssignee(Task task);
        IFriend GetAuthor(Comment comment);
        bool IsMe(string wunderlistId);
    }
}
