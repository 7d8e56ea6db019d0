/*
 * Synchronous CRUD contract for lists: fetch all, create, and read, update or delete one by id.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface ILists
    {
        ListResponse[] GetLists();
        ListResponse CreateList(List list);
        ListResponse ReadList(string listId);
        ListResponse UpdateList(string listId, List list);
        void DeleteList(string listId);
    }
}
