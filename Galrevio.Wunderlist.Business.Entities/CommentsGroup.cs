/*
 * Pairs a task id with a sequence of comments; the id is fixed at construction, the sequence can
 * be replaced.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class CommentsGroup
    {
        public CommentsGroup(string taskId, IEnumerable<Comment> comments)
        {
            TaskId = taskId;
            Comments = comments;
        }

        public string TaskId { get; private set; }

        public IEnumerable<Comment> Comments { get; set; }
    }
}
