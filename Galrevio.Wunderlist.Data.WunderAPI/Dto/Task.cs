/*
 * Task request body built on Dto; Subtask reuses every field and changes only Type.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Task : Dto
    {
        public Task()
        {
            Type = "Task";
        }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Nullable, so a task without a due date sends null.
        /// </summary>
        [DataMember(Name = "due_date")]
        public DateTime? DueDate { get; set; }

        [DataMember(Name = "completed_at")]
        public DateTime? CompletedAt { get; set; }

        [DataMember(Name = "starred")]
        public bool Starred { get; set; }

        [DataMember(Name = "list_id")]
        public string ListID { get; set; }

        [DataMember(Name = "note")]
        public string Note { get; set; }

        /// <summary>
        /// Non-nullable double, so an unset position is sent as 0.
        /// </summary>
        [DataMember(Name = "position")]
        public double Position { get; set; }

        [DataMember(Name = "assignee_id")]
        public string AssigneeId { get; set; }
    }

    [DataContract]
    public class Subtask : Task
    {
        /// <summary>
        /// Task's constructor runs first and sets Task; this one then overwrites it with Subtask.
        /// </summary>
        public Subtask()
        {
            Type = "Subtask";
        }
    }
}
