/*
 * Link record that pairs a group's local id with a list id; the TaskList overload passes the
 * list's LocalID.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public class GroupList
    {
        public GroupList()
        {
        }

        public GroupList(Group group, string listId)
        {
            GroupId = group.LocalID;
            ListId = listId;
        }

        public GroupList(Group group, TaskList list) : this(group, list.LocalID)
        {
        }

        public string GroupId { get; set; }
        public string ListId { get; set; }
    }
}
