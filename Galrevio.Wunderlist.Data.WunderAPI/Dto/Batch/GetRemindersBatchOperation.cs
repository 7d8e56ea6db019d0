/*
 * A GET of reminders, either all of them from "me/reminders" or one task's from "/" + taskId +
 * "/reminders"; both forms report GetReminders.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetRemindersBatchOperation : BatchOperation
    {
        public GetRemindersBatchOperation()
            : base(BatchMethodType.GET, "me/reminders")
        { }

        public GetRemindersBatchOperation(string taskId)
            : base(BatchMethodType.GET, "/" + taskId + "/reminders")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetReminders;
        }
    }
}
