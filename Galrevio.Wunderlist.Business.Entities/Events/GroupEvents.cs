namespace Galrevio.Wunderlist.Business.Entities.Events
{
    // GroupEvent base class
    public abstract class GroupEvent
    {
        /// <summary>
        /// Abstract, so only GroupAdded and GroupDeleted can be published. Group stays publicly
        /// settable.
        /// </summary>
        protected GroupEvent(Group group)
        {
            this.Group = group;
        }

        public Group Group { get; set; }
    }

    // GroupAdded - base GroupEvent class
    public class GroupAdded : GroupEvent
    {
        public GroupAdded(Group group) : base(group) { }
    }

    // GroupDeleted - base GroupEvent class
    public class GroupDeleted : GroupEvent
    {
        public GroupDeleted(Group group) : base(group) { }
    }
}
