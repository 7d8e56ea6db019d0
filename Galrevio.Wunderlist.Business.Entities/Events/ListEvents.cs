/*
 * Defines events that carry the affected TaskList. ListMoved stands apart: it does not derive from
 * ListEvent and holds only a list id and a target Group, so ForList and ListEvents never select
 * it.
 */
namespace Galrevio.Wunderlist.Business.Entities.Events
{
    // ListEvent base class
    public class ListEvent
    {
        public ListEvent(TaskList list)
        {
            List = list;
        }

        /// <summary>
        /// List has a public setter, so it can be reassigned after the event is built.
        /// </summary>
        public TaskList List { get; set; }
    }


    // ListDeleted - base ListEvent class
    public class ListDeleted : ListEvent
    {
        public ListDeleted(TaskList list) : base(list) { }
    }

    // ListTitleChanged - base ListEvent class
    public class ListTitleChanged : ListEvent
    {
        public ListTitleChanged(TaskList list) : base(list) { }
    }

    // ListLeft - base ListEvent class
    public class ListLeft : ListEvent
    {
        public ListLeft(TaskList list) : base(list) { }
    }

    public class ListMoved
    {
        public ListMoved(string listId, Group to)
        {
            ListId = listId;
            To = to;
        }

        public string ListId { get; private set; }
        public Group To { get; private set; }
    }
}
