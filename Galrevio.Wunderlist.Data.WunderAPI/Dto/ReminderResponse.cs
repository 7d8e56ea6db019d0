/*
 * Reminder as returned by the service, with its date and the task id it belongs to; the
 * constructor sets Type to Reminder.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ReminderResponse : DtoResponse
    {
        public ReminderResponse()
        {
            Type = "Reminder";
        }

        [DataMember(Name = "date")]
        public DateTime Date { get; set; }

        [DataMember(Name = "task_id")]
        public string TaskID { get; set; }
    }
}
