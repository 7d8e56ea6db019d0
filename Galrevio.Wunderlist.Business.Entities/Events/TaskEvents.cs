/*
 * Defines task events: a concrete base holding the Task, set only in the constructor, and
 * subclasses that either add nothing but their type or record extra data about the change. That
 * extra data is an assignee id, the old and new due dates, or the lists or parent tasks before and
 * after.
 */
using System;

namespace Galrevio.Wunderlist.Business.Entities.Events
{
    // TaskEvent base class
    public class TaskEvent
    {
        public TaskEvent(Task task)
        {
            this.Task = task;
        }

        public Task Task { get; private set; }
    }

    // TaskAssigned - base TaskEvent class
    public class TaskAssigned : TaskEvent
    {
        public TaskAssigned(Task task, string assigneeId)
            : base(task)
        {
            this.AssigneeId = assigneeId;
        }

        public string AssigneeId { get; private set; }
    }

    // TaskCommentsChanged - base TaskEvent class
    public class TaskCommentsChanged : TaskEvent
    {
        public TaskCommentsChanged(Task task)
            : base(task)
        { }
    }

    // TaskCompleted - base TaskEvent class
    public class TaskCompleted : TaskEvent
    {
        public TaskCompleted(Task task)
            : base(task)
        { }
    }

    // TaskDeleted - base TaskEvent class
    public class TaskDeleted : TaskEvent
    {
        public TaskDeleted(Task task)
            : base(task)
        { }
    }

    // TaskDueDateChanged - base TaskEvent class
    public class TaskDueDateChanged : TaskEvent
    {
        public TaskDueDateChanged(Task task, DateTime? oldValue, DateTime? newValue)
            : base(task)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Both values are nullable and either may be null. Unlike the other event data here, they
        /// have public setters, so any holder of the event can change them after it is built.
        /// </summary>
        public DateTime? OldValue { get; set; }
        public DateTime? NewValue { get; set; }
    }

    // TaskIncompleted - base TaskEvent class
    public class TaskIncompleted : TaskEvent
    {
        public TaskIncompleted(Task task)
            : base(task)
        { }
    }

    // TaskMoved - base TaskEvent class
    public class TaskMoved : TaskEvent
    {
        /// <summary>
        /// This derives from TaskEvent, not ListEvent, so ForList cannot select it. ForTask matches
        /// only the moved task, and subscribers must compare From or To themselves to filter by
        /// list.
        /// </summary>
        public TaskMoved(Task task, TaskList from, TaskList to)
            : base(task)
        {
            From = from;
            To = to;
        }

        public TaskList From { get; private set; }
        public TaskList To { get; private set; }
    }

    // TaskNoteChanged - base TaskEvent class
    public class TaskNoteChanged : TaskEvent
    {
        public TaskNoteChanged(Task task)
            : base(task)
        { }
    }

    // TaskParentChanged - base TaskEvent class
    public class TaskParentChanged : TaskEvent
    {
        /// <summary>
        /// ForTask compares only the Task passed to base, the child whose parent changed. An event
        /// is not matched by its old or new parent, which are stored unchecked in From and To.
        /// </summary>
        public TaskParentChanged(Task task, Task from, Task to)
            : base(task)
        {
            From = from;
            To = to;
        }

        public Task From { get; private set; }
        public Task To { get; private set; }
    }

    // TaskStarred - base TaskEvent class
    public class TaskStarred : TaskEvent
    {
        public TaskStarred(Task task)
            : base(task)
        { }
    }

    // TaskTitleChanged - base TaskEvent class
    public class TaskTitleChanged : TaskEvent
    {
        public TaskTitleChanged(Task task)
            : base(task)
        { }
    }

    // TaskUnstarred - base TaskEvent class
    public class TaskUnstarred : TaskEvent
    {
        public TaskUnstarred(Task task)
            : base(task)
        { }
    }
}
