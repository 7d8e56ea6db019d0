/*
 * A PUT to "/" + taskId that sets the recurrence. The type goes as its enum member name, and
 * Enum.GetName gives null for an undefined value. A null count is sent as null.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class RecurrenceBatchOperation : ParametrizedBatchOperation
    {
        public RecurrenceBatchOperation(string taskId, RecurrenceType type, int? count)
            : base(BatchMethodType.PUT, "/" + taskId)
        {
            this.Parameters.Add("recurrence_type", Enum.GetName(typeof(RecurrenceType), type));
            this.Parameters.Add("recurrence_count", count);
        }
    }
}
