/*
 * Defines the comment event family: a concrete base holding the Comment, which is set only in the
 * constructor, and two subclasses that add nothing but their type, which the type filters use to
 * tell them apart.
 */
namespace Galrevio.Wunderlist.Business.Entities.Events
{
    // CommentEvent base class
    public class CommentEvent
    {
        public CommentEvent(Comment comment)
        {
            this.Comment = comment;
        }

        public Comment Comment { get; private set; }
    }

    // CommentStateChanged - base CommentEvent class
    public class CommentStateChanged : CommentEvent
    {
        public CommentStateChanged(Comment comment)
            : base(comment)
        { }
    }

    // CommentCreated - base CommentEvent class
    public class CommentCreated : CommentEvent
    {
        public CommentCreated(Comment comment)
            : base(comment)
        { }
    }
}
