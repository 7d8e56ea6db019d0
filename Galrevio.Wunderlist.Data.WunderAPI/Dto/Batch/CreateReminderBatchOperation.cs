/*
 * Builds a POST to "/" + taskId + "/reminders" from a caller's dictionary, adding type "Reminder"
 * into that same dictionary.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class CreateReminderBatchOperation : ParametrizedBatchOperation
    {
        public CreateReminderBatchOperation(string taskId, Dictionary<string, object> dict)
            : base(BatchMethodType.POST, "/" + taskId + "/reminders", dict)
        {
            this.Parameters.Add("type", "Reminder");
        }
    }
}
