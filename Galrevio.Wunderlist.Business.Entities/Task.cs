/*
 * Models a to-do item with its title, note, due date, recurrence, assignee, completion, star,
 * comment counters, reminders and subtasks. Each local edit goes through a Change, Star, Complete
 * or similar method that acts only when the value actually changes, publishes an event through
 * Common.Events.Current, and journals the change; OnApplyValues routes received values through the
 * same private methods with journaling off. A task sits either in a TaskList or under a parent
 * Task, and setting one clears the other. The Tasks, Subtasks and Reminders collections on the
 * other side are kept consistent through paired setters and collection-change handlers.
 */
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Business.Entities.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Galrevio.Wunderlist.Business.Entities
{
    [DebuggerDisplay("Title: {Title}")]
    public class Task : ReorderableEntity
    {
        /// <summary>
        /// Limits applied by MaxLengthHelper.Trim in ChangeTitle and ChangeNote.
        /// </summary>
        public const int TitleMaxLength = 255;
        public const int NoteMaxLength = 10000;
        public const int MaxSubtasksCount = 25;

        private TaskList _taskList;
        private Task _parent;
        private DateTime? _dueDate;
        
        private RecurrenceType _recurrenceType;
        private int _recurrenceCount;
        private ObservableCollection<Reminder> _reminders;
        private ObservableCollection<Task> _subtasks;

        [Obsolete("Deprecated, use the ITaskFactory implementation instead.")]
        public Task()
            : this(true)
        {

        }

        [Obsolete("Deprecated, use the ITaskFactory implementation instead.")]
        public Task(bool journalLocalID)
            : base(journalLocalID)
        {
            // Collections are assigned through their properties so the fixup handlers get
            // attached.
            Reminders = new ObservableCollection<Reminder>();
            Subtasks = new ObservableCollection<Task>();
        }

        [XmlIgnore]
        public bool IsCompleted
        {
            get { return CompletedAt.HasValue; }
        }

        public DateTime? CompletedAt { get; set; }
        public bool Starred { get; set; }
        public string Title { get; set; }

        public DateTime? DueDate
        {
            get { return _dueDate; }
            // Strips the time and the kind: any instant on a given day is stored as midnight of
            // that day with DateTimeKind.Unspecified, so the calendar date is kept as written but
            // the zone is lost.
            set { _dueDate = value.HasValue ? new DateTime(value.Value.Year, value.Value.Month, value.Value.Day, 0, 0, 0, DateTimeKind.Unspecified) : (DateTime?)null; }
        }

        public string Note { get; set; }

        public RecurrenceType RecurrenceType
        {
            get { return _recurrenceType; } 
            set
            {
                _recurrenceType = value; 
                // Journals on every assignment, even of an unchanged value; OnApplyValues writes
                // the backing field instead so received values are not journaled back.
                JournalAdd("recurrence_type", RecurrenceTypeToApiString(_recurrenceType));
            }
        }

        public int RecurrenceCount
        {
            get { return _recurrenceCount; }
            set
            {
                _recurrenceCount = value; 
                JournalAdd("recurrence_count", _recurrenceCount);
            }
        }

        public bool Recurring
        {
            // Recurrence only counts with a due date; a recurrence type without DueDate reports
            // false.
            get { return DueDate.HasValue && RecurrenceType != RecurrenceType.None; }
        }

        public string AssigneeID { get; set; }

        [XmlIgnore]
        public DateTime? CurrentReminder
        {
            get
            {
                // The active reminder is the first one in the collection that is not deleted;
                // deleted ones stay in the list.
                var reminder = GetActiveReminder();
                if (reminder != null)
                {
                    return reminder.Date;
                }

                return null;
            }
            set
            {
                SetCurrentReminder(value);
            }
        }

        public Reminder SetCurrentReminder(DateTime? value)
        {
            Reminder reminder;

            if (value.HasValue)
            {
                reminder = GetActiveReminder();
                if (reminder == null)
                {
                    reminder = new Reminder();
                    // Adding to Reminders fires FixupReminders, which sets the new reminder's Task
                    // to this task.
                    Reminders.Add(reminder);
                }

                // ChangeDate does nothing when the date is unchanged, and otherwise journals and
                // clears Fired.
                reminder.ChangeDate(value.Value);
            }
            else
            {
                reminder = GetActiveReminder();
                if (reminder != null)
                {
                    reminder.Delete();
                }
            }

            // Returned even after deletion, so the caller gets the reminder that was removed; the
            // result is null only when clearing with no active reminder.
            return reminder;
        }

        private Reminder GetActiveReminder()
        {
            return Reminders.FirstOrDefault(r => r.IsDeleted == false);
        }

        public ObservableCollection<Reminder> Reminders
        {
            get { return _reminders; }
            set
            {
                // The handler moves with the collection; items already in a newly assigned
                // collection are not fixed up, only later adds and removes are.
                if (_reminders != null) { _reminders.CollectionChanged -= FixupReminders; }
                _reminders = value;
                if (_reminders != null) { _reminders.CollectionChanged += FixupReminders; }
            }
        }

        public ObservableCollection<Task> Subtasks
        {
            get { return _subtasks; }
            set
            {
                if (_subtasks != null) { _subtasks.CollectionChanged -= FixupSubtasks; }
                _subtasks = value;
                if (_subtasks != null) { _subtasks.CollectionChanged += FixupSubtasks; }
            }
        }

        public string CreatedByID { get; set; }
        public string CompletedByID { get; set; }

        public bool HasComments { get; set; }
        public bool CommentsLoaded { get; set; }
        public int UnreadCommentsCount { get; set; }
        public bool CommentReadStatusNeedsUpload { get; set; }

        [XmlIgnore]
        public Task Parent
        {
            get { return _parent; }
            set
            {
                if (object.ReferenceEquals(_parent, value) == false)
                {
                    // Built before SetParent so it records the old and new parents.
                    var parentChanged = new TaskParentChanged(this, _parent, value);

                    // SetParent to a non-null parent also clears TaskList through its public
                    // setter, which publishes its own TaskMoved and journals list_id as inbox.
                    SetParent(value);
                    JournalParentChange();

                    Common.Events.Current.Publish(parentChanged);
                }
            }
        }

        [XmlIgnore]
        public TaskList TaskList
        {
            get { return _taskList; }
            set
            {
                if (object.ReferenceEquals(_taskList, value) == false)
                {
                    // Captured before SetTaskList changes the field.
                    var moved = new TaskMoved(this, _taskList, value);

                    // A non-null list clears Parent through its public setter, so a task leaving a
                    // parent also journals parent_id null and publishes TaskParentChanged.
                    SetTaskList(value);
                    JournalTaskListChange();
                    
                    Common.Events.Current.Publish(moved);
                }
            }
        }

        public Task ChangeTitle(string value)
        {
            ChangeTitle(value, true);
            return this;
        }

        private void ChangeTitle(string value, bool journal)
        {
            if (value != Title)
            {
                // The comparison uses the untrimmed value, while the stored title is cut to
                // TitleMaxLength; the journal receives the value as passed.
                Title = MaxLengthHelper.Trim(value, TitleMaxLength);

                Common.Events.Current.Publish(new TaskTitleChanged(this));

                if (journal)
                {
                    JournalAdd("title", value);
                }
            }
        }

        public Task ChangeNote(string value)
        {
            ChangeNote(value, true);
            return this;
        }

        private void ChangeNote(string value, bool journal)
        {
            if (value != Note)
            {
                Note = MaxLengthHelper.Trim(value, NoteMaxLength);

                Common.Events.Current.Publish(new TaskNoteChanged(this));

                if (journal)
                {
                    JournalAdd("note", value);
                }
            }
        }

        public Task Star()
        {
            Star(true);
            return this;
        }

        private void Star(bool journal)
        {
            if (Starred == false)
            {
                Starred = true;

                Common.Events.Current.Publish(new TaskStarred(this));

                if (journal)
                {
                    JournalAdd("starred", true);
                }
            }
        }

        public Task Unstar()
        {
            Unstar(true);
            return this;
        }

        private void Unstar(bool journal)
        {
            if (Starred)
            {
                Starred = false;

                Common.Events.Current.Publish(new TaskUnstarred(this));

                if (journal)
                {
                    JournalAdd("starred", false);
                }
            }
        }

        public void ChangeDueDate(DateTime? value)
        {
            ChangeDueDate(value, true);
        }

        private void ChangeDueDate(DateTime? value, bool journal)
        {
            var oldValue = this.DueDate;
            // DueDate holds only midnight values, so a value with a time of day always counts as a
            // change even on the same day; the setter normalizes it, but the event and journal
            // carry the value as passed.
            if (value != this.DueDate)
            {
                this.DueDate = value;

                Common.Events.Current.Publish(new TaskDueDateChanged(this, oldValue, value));

                if (journal)
                {
                    JournalAdd("due_date", value);
                } 
            }
        }

        public Task AssignTo(string assigneeId)
        {
            AssignTo(assigneeId, true);
            return this;
        }

        private void AssignTo(string assigneeId, bool journal)
        {
            if (assigneeId != AssigneeID)
            {
                AssigneeID = assigneeId;

                Common.Events.Current.Publish(new TaskAssigned(this, assigneeId));

                if (journal)
                {
                    JournalAdd("assignee_id", assigneeId);
                }
            }
        }

        public Task Complete(User completedBy = null)
        {
            return Complete(DateTime.Now, completedBy);
        }

        public Task Complete(DateTime completedAt, User completedBy = null)
        {
            // CompletedByID is set even when the task is already complete, though CompletedAt then
            // keeps its first value.
            if (completedBy != null) { this.CompletedByID = completedBy.RemoteID; }
            Complete(completedAt, true);

            return this;
        }

        public Task UpdateComments(bool hasComments, int unread, bool markAsRead = false)
        {
            this.HasComments = hasComments;
            this.UnreadCommentsCount = unread;
            if (markAsRead) { this.CommentReadStatusNeedsUpload = true; }
            // Unread comments win: with markAsRead true and unread 2, the flag is first set and
            // then cleared, ending false; with unread 0 it stays true.
            if (this.UnreadCommentsCount > 0) { this.CommentReadStatusNeedsUpload = false; }

            // Published on every call, whether or not anything changed.
            Common.Events.Current.Publish(new TaskCommentsChanged(this));

            return this;
        }

        private void Complete(DateTime completedAt, bool journal)
        {
            if (CompletedAt.HasValue == false)
            {
                CompletedAt = completedAt;

                Common.Events.Current.Publish(new TaskCompleted(this));

                if (journal)
                {
                    JournalAdd("completed_at", CompletedAt);
                } 
            }
        }

        public Task Incomplete()
        {
            Incomplete(true);
            return this;
        }

        public void Incomplete(bool journal)
        {
            if (CompletedAt.HasValue)
            {
                CompletedAt = null;

                Common.Events.Current.Publish(new TaskIncompleted(this));

                if (journal)
                {
                    JournalAdd("completed_at", null);
                }
            }
        }

        protected override void Delete(DateTime deletedAt, bool journal)
        {
            // Compared before base.Delete may change DeletedAt, so deleting again at the same time
            // publishes no second TaskDeleted.
            bool event_dispatch = DeletedAt != deletedAt;

            base.Delete(deletedAt, journal);

            if (event_dispatch)
            {
                Common.Events.Current.Publish(new TaskDeleted(this));
            }
        }

        public void ApplyValues(Dictionary<string, object> values, TaskList taskList)
        {
            ApplyValues(values);
            // Uses SetTaskList directly, so the move itself publishes no TaskMoved and journals no
            // list_id; a null list leaves the current one in place.
            if (object.ReferenceEquals(_taskList, taskList) == false && taskList != null)
            {
                SetTaskList(taskList);
            }
        }

        public void ApplyValues(Dictionary<string, object> values, Task parent)
        {
            ApplyValues(values);
            // Same for the parent: this call's own move publishes no TaskParentChanged and
            // journals nothing, and a null parent changes nothing.
            if (object.ReferenceEquals(_parent, parent) == false && parent != null)
            {
                SetParent(parent);
            }
        }

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            // Each field is applied only when ShouldApplyValue allows it, and through the private
            // methods with journal false, so events still fire but nothing is journaled.
            base.OnApplyValues(values);

            if (ShouldApplyValue(values, "title"))
            {
                ChangeTitle(values["title"] as string, false);
            }

            if (ShouldApplyValue(values, "completed_at"))
            {
                var completedAt = (DateTime?)values["completed_at"];
                if (completedAt.HasValue)
                {
                    Complete(completedAt.Value, false);
                }
                else
                {
                    Incomplete(false);
                }
            }

            if (ShouldApplyValue(values, "assignee_id"))
            {
                AssignTo(values["assignee_id"] as string, false);
            }

            if (ShouldApplyValue(values, "due_date"))
            {
                ChangeDueDate((DateTime?)values["due_date"], false);
            }

            if (ShouldApplyValue(values, "note"))
            {
                ChangeNote(values["note"] as string, false);
            }

            if (ShouldApplyValue(values, "recurrence_count"))
            {
                // Backing fields are written directly because the public setters journal; a null
                // count becomes 0 and an unrecognized type becomes None.
                this._recurrenceCount = (int?)values["recurrence_count"] ?? 0;
            }

            if (ShouldApplyValue(values, "recurrence_type"))
            {
                this._recurrenceType = RecurrenceTypeFromApiString(values["recurrence_type"] as string);
            }

            if (ShouldApplyValue(values, "starred"))
            {
                if ((bool)values["starred"])
                {
                    Star(false);
                }
                else
                {
                    Unstar(false);
                }
            }

            // These two keys bypass ShouldApplyValue and are taken whenever present, including a
            // null value.
            if (values.ContainsKey("created_by_id"))
            {
                this.CreatedByID = (string)values["created_by_id"];
            }

            if (values.ContainsKey("completed_by_id"))
            {
                this.CompletedByID = (string)values["completed_by_id"];
            }
        }

        /// <summary>
        /// Substitutes the server ID for a journaled list_id or parent_id once the related list or
        /// parent has one, covering changes journaled earlier with a LocalID; other changes, and
        /// items still without a RemoteID, are left unchanged.
        /// </summary>
        public override void FixupRemoteId(Change change)
        {
            if (change.Name == "list_id" && this.TaskList != null && string.IsNullOrEmpty(this.TaskList.RemoteID) == false)
            {
                change.Value = this.TaskList.RemoteID;
            }

            if (change.Name == "parent_id" && this.Parent != null && string.IsNullOrEmpty(this.Parent.RemoteID) == false)
            {
                change.Value = this.Parent.RemoteID;
            }
        }
        #region Recurrence 

        /// <summary>
        /// Maps the API strings day, week, month and year; null or any other string yields None.
        /// </summary>
        private static RecurrenceType RecurrenceTypeFromApiString(string type)
        {
            if (type == null)
            {
                return RecurrenceType.None;
            }

            switch (type)
            {
                case "day": return RecurrenceType.Days;
                case "week": return RecurrenceType.Weeks;
                case "month": return RecurrenceType.Months;
                case "year": return RecurrenceType.Years;
                default: return RecurrenceType.None;
            }
        }

        private static string RecurrenceTypeToApiString(RecurrenceType type)
        {
            switch (type)
            {
                case RecurrenceType.None: return null;
                case RecurrenceType.Days: return "day";
                case RecurrenceType.Weeks: return "week";
                case RecurrenceType.Months: return "month";
                case RecurrenceType.Years: return "year";
            }

            // Reached only for a value outside the five listed; None maps to null, the inverse of
            // the null case in RecurrenceTypeFromApiString.
            throw new ArgumentOutOfRangeException("unknown recurrence type: " + type);
        }
        #endregion

        #region Relationships

        private void SetTaskList(TaskList value)
        {
            var previousValue = this._taskList;
            this._taskList = value;
            this.FixupTaskList(previousValue);

            if (this._taskList != null)
            {
                // The Parent setter's SetParent(null) does not touch TaskList, so this does not
                // recurse back.
                this.Parent = null;
            }
        }

        private void SetParent(Task value)
        {
            var previousValue = _parent;
            _parent = value;
            FixupParent(previousValue);

            if (_parent != null)
            {
                // Likewise SetTaskList(null) leaves Parent alone, ending the mutual clearing after
                // one step.
                TaskList = null;
            }
        }

        private void JournalTaskListChange()
        {
            // A missing list and the inbox both journal the literal inbox; otherwise the remote ID
            // is preferred and the LocalID used until one exists, to be replaced later by
            // FixupRemoteId.
            if (_taskList == null || _taskList.IsInbox)
            {
                JournalAdd("list_id", "inbox");
            }
            else if (string.IsNullOrEmpty(_taskList.RemoteID) == false)
            {
                JournalAdd("list_id", _taskList.RemoteID);
            }
            else
            {
                JournalAdd("list_id", _taskList.LocalID);
            }
        }

        private void JournalParentChange()
        {
            // A null parent journals null; otherwise remote ID first and LocalID as fallback, the
            // same scheme as list_id.
            if (_parent == null)
            {
                JournalAdd("parent_id", null);
            }
            else if (string.IsNullOrEmpty(_parent.RemoteID) == false)
            {
                JournalAdd("parent_id", _parent.RemoteID);
            }
            else
            {
                JournalAdd("parent_id", _parent.LocalID);
            }
        }

        private void FixupTaskList(TaskList previousValue)
        {
            // The removal from the old list and the guarded add to the new one each lock that
            // list's Tasks.SyncRoot; the add re-checks Contains inside the lock so fixups taking
            // the lock in turn do not add the task twice.
            if (previousValue != null && previousValue.Tasks.Contains(this))
            {
                lock (previousValue.Tasks.SyncRoot)
                {
                    previousValue.Tasks.Remove(this);
                }
            }

            if (this.TaskList != null)
            {
                lock (this.TaskList.Tasks.SyncRoot)
                {
                    if (this.TaskList.Tasks.Contains(this) == false)
                    {
                        this.TaskList.Tasks.Add(this);
                    }
                }
            }
        }

        private void FixupSubtasks(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset, as raised by ObservableCollection.Clear, carries no item lists, so children
            // removed that way keep their Parent.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Task child in e.NewItems)
                {
                    // Goes through the Parent setter, which journals and publishes; FixupParent
                    // then finds the child already in this collection and does not add it again.
                    child.Parent = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Task child in e.OldItems)
                {
                    // Only children still pointing here are unlinked; a child moved to another
                    // parent is removed from this list after its Parent already changed, and must
                    // keep the new one.
                    if (object.ReferenceEquals(child.Parent, this))
                    {
                        child.Parent = null;
                    }
                }
            }
        }

        private void FixupParent(Task previousValue)
        {
            // Removing from the old parent fires that parent's FixupSubtasks, which skips this
            // task because its Parent no longer points at that parent.
            if (previousValue != null && previousValue.Subtasks.Contains(this))
            {
                previousValue.Subtasks.Remove(this);
            }

            if (Parent != null && Parent.Subtasks.Contains(this) == false)
            {
                Parent.Subtasks.Add(this);
            }
        }

        private void FixupReminders(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (Reminder reminder in e.NewItems)
                {
                    // Through Reminder.Task, whose fixup finds the reminder already in this
                    // collection.
                    reminder.Task = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Reminder reminder in e.OldItems)
                {
                    // Same guard as for subtasks: a reminder moved to another task keeps it.
                    if (object.ReferenceEquals(reminder.Task, this))
                    {
                        reminder.Task = null;
                    }
                }
            }
        }

        #endregion

        public override void SetUserID(string userId)
        {
            base.SetUserID(userId);

            // Propagates to every reminder and subtask; subtasks repeat this for their own
            // children.
            foreach (var reminder in this.Reminders)
            {
                reminder.SetUserID(userId);
            }

            foreach (var subtask in this.Subtasks)
            {
                subtask.SetUserID(userId);
            }
        }
    }
}
