/*
 * Builds a POST to "me/tasks" that creates a task, either from a Task's fields or from a ready
 * parameter dictionary; both forms add type "Task".
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class CreateTaskBatchOperation : ParametrizedBatchOperation
    {
        public CreateTaskBatchOperation(Task task)
            : base(BatchMethodType.POST, "me/tasks")
        {
            // Each value is added whatever it holds, so a null field stays in the request as a
            // null entry rather than being left out.
            this.Parameters.Add("id", task.RemoteID);
            this.Parameters.Add("local_identifier", task.LocalIdentifier);
            this.Parameters.Add("title", task.Title);
            this.Parameters.Add("due_date", task.DueDate);
            this.Parameters.Add("completed_at", task.CompletedAt);
            this.Parameters.Add("starred", task.Starred);
            this.Parameters.Add("list_id", task.ListID);
            this.Parameters.Add("note", task.Note);
            this.Parameters.Add("position", task.Position);
            this.Parameters.Add("type", "Task");
        }

        public CreateTaskBatchOperation(Dictionary<string,object> dict)
            : base(BatchMethodType.POST, "me/tasks", dict)
        {
            this.Parameters.Add("type", "Task");
        }
    }
}
