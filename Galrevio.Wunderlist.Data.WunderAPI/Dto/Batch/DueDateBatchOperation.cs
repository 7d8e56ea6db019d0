/*
 * Builds a PUT to "/" + taskId that sets or clears a task's due date.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class DueDateBatchOperation : ParametrizedBatchOperation
    {
        public DueDateBatchOperation(string taskId, DateTime? dueDate)
            : base(BatchMethodType.PUT, "/" + taskId)
        {
            // Only the date part is kept, so 14:30 becomes 00:00 of the same day; no value sends
            // an explicit null.
            if (dueDate.HasValue)
                this.Parameters.Add("due_date", dueDate.Value.Date);
            else
                this.Parameters.Add("due_date", null);
        }
    }
}
