/*
 * The GET of "me/reminders" narrowed by "since", which is either a stored fingerprint string or
 * Unix seconds from a DateTime; tagged GetReminders like the full fetch.
 */
using System;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetRemindersSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetRemindersSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/reminders")
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetRemindersSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/reminders")
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetReminders;
        }
    }
}
