/*
 * Reports local changes awaiting sync: a full snapshot, failed comments grouped by task, a yes/no
 * check and a count.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IUnsyncedItemsView
    {
        UnsyncedItems GetUnsyncedItems();
        IEnumerable<CommentsGroup> GetUnsyncedComments();
        bool HasUnsyncedItems();
        int CountUnsyncedItems();
    }
}
