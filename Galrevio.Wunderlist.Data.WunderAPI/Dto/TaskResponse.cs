/*
 * Task as returned by the service; the title and note are serialized through the Unix properties,
 * which turn LF into CRLF on read and CRLF back into LF on write, while Title and Note expose the
 * stored Windows form.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class TaskResponse : DtoResponse
    {
        public TaskResponse()
        {
            Type = "Task";
        }

        [DataMember(Name = "completed_at")]
        public DateTime? CompletedAt { get; set; }

        [DataMember(Name = "assignee_id")]
        public string AssigneeId { get; set; }

        [DataMember(Name = "due_date")]
        public DateTime? DueDate { get; set; }

        [DataMember(Name = "list_id")]
        public string ListID { get; set; }

        private string _note;
        /// <summary>
        /// Not a data member; reads and writes the stored CRLF text directly.
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        [DataMember(Name = "note")]
        public string NoteUnix
        {
            // Example: a service note "a\nb" is stored as "a\r\nb" and written back as "a\nb"; a
            // null note is written as an empty string.
            get {  return _note.ToUnixLineBreaks(); }
            // ToWindowsLineBreaks turns null into an empty string, so a null from the service
            // reaches Note as empty.
            set { _note = value.ToWindowsLineBreaks(); }
        }

        [DataMember(Name = "parent_id")]
        public string ParentID { get; set; }

        [DataMember(Name = "position")]
        public double? Position { get; set; }

        [DataMember(Name = "recurrence_count")]
        public int? RecurrenceCount { get; set; }

        [DataMember(Name = "recurrence_type")]
        public string RecurrenceType { get; set; }

        [DataMember(Name = "starred")]
        public bool Starred { get; set; }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [DataMember(Name = "title")]
        public string TitleUnix
        {
            get { return _title.ToUnixLineBreaks(); }
            set { _title = value.ToWindowsLineBreaks(); }
        }

        [DataMember(Name = "updated_by_id")]
        public string UpdatedByID { get; set; }

        [DataMember(Name = "created_by_id")]
        public string CreatedByID { get; set; }
        [DataMember(Name = "completed_by_id")]
        public string CompletedByID { get; set; }
    }

    [DataContract]
    public class SubtaskResponse : TaskResponse
    {
        /// <summary>
        /// TaskResponse's constructor sets Task first; this one overwrites it with Subtask.
        /// </summary>
        public SubtaskResponse()
        {
            Type = "Subtask";
        }
    }
}
