/*
 * Narrows Rx event streams in two ways, and nothing is filtered until something subscribes. The
 * For... methods work on a stream already typed to one event family. They keep only events whose
 * entity equals a given instance, or equals whatever a selector returns, compared with
 * Object.Equals. The ...Events methods work on an untyped stream of objects: they pass it through
 * the matching Filter overload, which keeps items of any listed type, and then cast what is left
 * to the family's base class. The two kinds chain together: the IObservable<ListEvent> that
 * ListEvents returns can go straight into ForList.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Galrevio.Wunderlist.Business.Entities.Events;

namespace Galrevio.Wunderlist.Business.Entities
{
    public static class EventFilters
    {
        #region List

        /// <summary>
        /// Object.Equals is true when both sides are the same reference, when both are null, or
        /// when List.Equals(list) returns true. So passing a null list keeps exactly the events
        /// that carry no list. An event whose List is null is dropped, not thrown on, when list is
        /// not null.
        /// </summary>
        public static IObservable<T> ForList<T>(this IObservable<T> source, TaskList list) where T : ListEvent
        {
            // The list parameter is captured once when the filter is built, so reassigning the
            // caller's variable later has no effect on what passes.
            return source.Where((change) => Object.Equals(change.List, list));
        }

        /// <summary>
        /// Unlike the fixed-instance overload, the selector is called again for every arriving
        /// event, so the filter follows whatever list it currently returns. For example, if it
        /// returns list A for the first event and list B after a change, later events for A stop
        /// passing.
        /// </summary>
        public static IObservable<T> ForList<T>(this IObservable<T> source, Func<TaskList> listSelector) where T : ListEvent
        {
            // An exception thrown by the selector reaches subscribers through OnError and ends
            // that subscription.
            return source.Where((change) => Object.Equals(change.List, listSelector()));
        }

        #endregion

        #region Task

        /// <summary>
        /// Matches on the event's Task with the same Object.Equals rules as ForList, so a null task
        /// matches only events whose Task is null.
        /// </summary>
        public static IObservable<T> ForTask<T>(this IObservable<T> source, Task task) where T : TaskEvent
        {
            return source.Where((change) => Object.Equals(change.Task, task));
        }

        /// <summary>
        /// The selector runs once per arriving event, on whatever thread the source notifies on, so
        /// any state it reads is read from that thread.
        /// </summary>
        public static IObservable<T> ForTask<T>(this IObservable<T> source, Func<Task> taskSelector) where T : TaskEvent
        {
            return source.Where((change) => Object.Equals(change.Task, taskSelector()));
        }

        #endregion

        #region Reminder

        /// <summary>
        /// Keeps reminder events for one Reminder fixed at build time. Every ReminderEvent subtype
        /// passes if its Reminder matches, whatever kind of change it reports.
        /// </summary>
        public static IObservable<T> ForReminder<T>(this IObservable<T> source, Reminder reminder) where T : ReminderEvent
        {
            return source.Where((change) => Object.Equals(change.Reminder, reminder));
        }

        /// <summary>
        /// Same per-event selector evaluation as ForList's selector overload, compared against the
        /// event's Reminder.
        /// </summary>
        public static IObservable<T> ForReminder<T>(this IObservable<T> source, Func<Reminder> reminderSelector) where T : ReminderEvent
        {
            return source.Where((change) => Object.Equals(change.Reminder, reminderSelector()));
        }

        #endregion

        #region File

        /// <summary>
        /// FileEvent.File has a public setter, so the comparison uses the value File holds at the
        /// moment the event reaches this filter, not the value it had when the event was built.
        /// </summary>
        public static IObservable<T> ForFile<T>(this IObservable<T> source, FileAttachment file) where T : FileEvent
        {
            return source.Where((change) => Object.Equals(change.File, file));
        }

        #endregion

        #region Comment

        /// <summary>
        /// The selector comes first in this region but works like the other selector overloads: it
        /// is evaluated per event, and its result is compared with the event's Comment.
        /// </summary>
        public static IObservable<T> ForComment<T>(this IObservable<T> source, Func<Comment> selector) where T : CommentEvent
        {
            return source.Where((change) => Object.Equals(change.Comment, selector()));
        }

        /// <summary>
        /// Fixed-instance form. Object.Equals falls back to Comment's own Equals, so two distinct
        /// Comment objects match only if that method treats them as equal.
        /// </summary>
        public static IObservable<T> ForComment<T>(this IObservable<T> source, Comment instance) where T : CommentEvent
        {
            return source.Where((change) => Object.Equals(change.Comment, instance));
        }

        #endregion

        #region File

        /// <summary>
        /// Selector form of ForFile. A lambda or method group can only convert to
        /// Func&lt;FileAttachment&gt;, so it always binds here and never to the instance overload.
        /// </summary>
        public static IObservable<T> ForFile<T>(this IObservable<T> source, Func<FileAttachment> fileSelector) where T : FileEvent
        {
            return source.Where((change) => Object.Equals(change.File, fileSelector()));
        }

        #endregion

        #region ListEvents - from Filters

        /// <summary>
        /// With no type arguments, every ListEvent passes, including a bare ListEvent and any
        /// subclass such as ListDeleted, because OfType tests assignability. ListMoved does not
        /// derive from ListEvent, so it never passes.
        /// </summary>
        public static IObservable<ListEvent> ListEvents(this IObservable<object> source)
        {
            return source.OfType<ListEvent>();
        }

        /// <summary>
        /// With type arguments, only the listed types and their subclasses pass; for example,
        /// ListEvents&lt;ListDeleted&gt;() drops ListTitleChanged and a bare ListEvent. The
        /// trailing OfType only changes the element type: the constraint on T1 means every item
        /// Filter lets through is already a ListEvent, so it removes nothing more.
        /// </summary>
        public static IObservable<ListEvent> ListEvents<T1>(this IObservable<object> source) where T1 : ListEvent
        {
            return source.Filter<T1>().OfType<ListEvent>();
        }

        /// <summary>
        /// Listing the same type twice, as in ListEvents&lt;ListLeft, ListLeft&gt;(), behaves like
        /// listing it once: each item is tested once and emitted at most once.
        /// </summary>
        public static IObservable<ListEvent> ListEvents<T1, T2>(this IObservable<object> source) where T1 : ListEvent where T2 : ListEvent
        {
            return source.Filter<T1, T2>().OfType<ListEvent>();
        }

        public static IObservable<ListEvent> ListEvents<T1, T2, T3>(this IObservable<object> source) where T1 : ListEvent where T2 : ListEvent where T3 : ListEvent
        {
            return source.Filter<T1, T2, T3>().OfType<ListEvent>();
        }

        public static IObservable<ListEvent> ListEvents<T1, T2, T3, T4>(this IObservable<object> source) where T1 : ListEvent where T2 : ListEvent where T3 : ListEvent where T4 : ListEvent
        {
            return source.Filter<T1, T2, T3, T4>().OfType<ListEvent>();
        }

        public static IObservable<ListEvent> ListEvents<T1, T2, T3, T4, T5>(this IObservable<object> source) where T1 : ListEvent where T2 : ListEvent where T3 : ListEvent where T4 : ListEvent where T5 : ListEvent
        {
            return source.Filter<T1, T2, T3, T4, T5>().OfType<ListEvent>();
        }

        /// <summary>
        /// Six is the largest count in each family; only the unconstrained generic Filter takes
        /// seven.
        /// </summary>
        public static IObservable<ListEvent> ListEvents<T1, T2, T3, T4, T5, T6>(this IObservable<object> source) where T1 : ListEvent where T2 : ListEvent where T3 : ListEvent where T4 : ListEvent where T5 : ListEvent where T6 : ListEvent
        {
            return source.Filter<T1, T2, T3, T4, T5, T6>().OfType<ListEvent>();
        }
        #endregion

        #region TaskEvents - from Filters

        /// <summary>
        /// Keeps every TaskEvent subtype, whatever extra data it carries. The element type is the
        /// base class, so a subscriber must cast to reach members such as TaskMoved.From or
        /// TaskDueDateChanged.NewValue.
        /// </summary>
        public static IObservable<TaskEvent> TaskEvents(this IObservable<object> source)
        {
            return source.OfType<TaskEvent>();
        }

        /// <summary>
        /// The constraint rejects non-task types at compile time, so
        /// TaskEvents&lt;ListDeleted&gt;() does not build.
        /// </summary>
        public static IObservable<TaskEvent> TaskEvents<T1>(this IObservable<object> source) where T1 : TaskEvent
        {
            return source.Filter<T1>().OfType<TaskEvent>();
        }

        public static IObservable<TaskEvent> TaskEvents<T1, T2>(this IObservable<object> source) where T1 : TaskEvent where T2 : TaskEvent
        {
            return source.Filter<T1, T2>().OfType<TaskEvent>();
        }

        public static IObservable<TaskEvent> TaskEvents<T1, T2, T3>(this IObservable<object> source) where T1 : TaskEvent where T2 : TaskEvent where T3 : TaskEvent
        {
            return source.Filter<T1, T2, T3>().OfType<TaskEvent>();
        }

        public static IObservable<TaskEvent> TaskEvents<T1, T2, T3, T4>(this IObservable<object> source) where T1 : TaskEvent where T2 : TaskEvent where T3 : TaskEvent where T4 : TaskEvent
        {
            return source.Filter<T1, T2, T3, T4>().OfType<TaskEvent>();
        }

        public static IObservable<TaskEvent> TaskEvents<T1, T2, T3, T4, T5>(this IObservable<object> source) where T1 : TaskEvent where T2 : TaskEvent where T3 : TaskEvent where T4 : TaskEvent where T5 : TaskEvent
        {
            return source.Filter<T1, T2, T3, T4, T5>().OfType<TaskEvent>();
        }

        public static IObservable<TaskEvent> TaskEvents<T1, T2, T3, T4, T5, T6>(this IObservable<object> source) where T1 : TaskEvent where T2 : TaskEvent where T3 : TaskEvent where T4 : TaskEvent where T5 : TaskEvent where T6 : TaskEvent
        {
            return source.Filter<T1, T2, T3, T4, T5, T6>().OfType<TaskEvent>();
        }

        #endregion

        #region ReminderEvents - from Filters

        /// <summary>
        /// Same pattern as ListEvents and TaskEvents, over ReminderEvent and its two subclasses.
        /// </summary>
        public static IObservable<ReminderEvent> ReminderEvents(this IObservable<object> source)
        {
            return source.OfType<ReminderEvent>();
        }

        public static IObservable<ReminderEvent> ReminderEvents<T1>(this IObservable<object> source) where T1 : ReminderEvent
        {
            return source.Filter<T1>().OfType<ReminderEvent>();
        }

        public static IObservable<ReminderEvent> ReminderEvents<T1, T2>(this IObservable<object> source) where T1 : ReminderEvent where T2 : ReminderEvent
        {
            return source.Filter<T1, T2>().OfType<ReminderEvent>();
        }

        public static IObservable<ReminderEvent> ReminderEvents<T1, T2, T3>(this IObservable<object> source) where T1 : ReminderEvent where T2 : ReminderEvent where T3 : ReminderEvent
        {
            return source.Filter<T1, T2, T3>().OfType<ReminderEvent>();
        }

        public static IObservable<ReminderEvent> ReminderEvents<T1, T2, T3, T4>(this IObservable<object> source) where T1 : ReminderEvent where T2 : ReminderEvent where T3 : ReminderEvent where T4 : ReminderEvent
        {
            return source.Filter<T1, T2, T3, T4>().OfType<ReminderEvent>();
        }

        public static IObservable<ReminderEvent> ReminderEvents<T1, T2, T3, T4, T5>(this IObservable<object> source) where T1 : ReminderEvent where T2 : ReminderEvent where T3 : ReminderEvent where T4 : ReminderEvent where T5 : ReminderEvent
        {
            return source.Filter<T1, T2, T3, T4, T5>().OfType<ReminderEvent>();
        }

        public static IObservable<ReminderEvent> ReminderEvents<T1, T2, T3, T4, T5, T6>(this IObservable<object> source) where T1 : ReminderEvent where T2 : ReminderEvent where T3 : ReminderEvent where T4 : ReminderEvent where T5 : ReminderEvent where T6 : ReminderEvent
        {
            return source.Filter<T1, T2, T3, T4, T5, T6>().OfType<ReminderEvent>();
        }

        #endregion

        #region FileEvents - from Filters

        /// <summary>
        /// Same pattern over FileEvent; FileDeleted and FilePreviewAdded pass only when listed, or
        /// through this parameterless form.
        /// </summary>
        public static IObservable<FileEvent> FileEvents(this IObservable<object> source)
        {
            return source.OfType<FileEvent>();
        }

        public static IObservable<FileEvent> FileEvents<T1>(this IObservable<object> source) where T1 : FileEvent
        {
            return source.Filter<T1>().OfType<FileEvent>();
        }

        public static IObservable<FileEvent> FileEvents<T1, T2>(this IObservable<object> source) where T1 : FileEvent where T2 : FileEvent
        {
            return source.Filter<T1, T2>().OfType<FileEvent>();
        }

        public static IObservable<FileEvent> FileEvents<T1, T2, T3>(this IObservable<object> source) where T1 : FileEvent where T2 : FileEvent where T3 : FileEvent
        {
            return source.Filter<T1, T2, T3>().OfType<FileEvent>();
        }

        public static IObservable<FileEvent> FileEvents<T1, T2, T3, T4>(this IObservable<object> source) where T1 : FileEvent where T2 : FileEvent where T3 : FileEvent where T4 : FileEvent
        {
            return source.Filter<T1, T2, T3, T4>().OfType<FileEvent>();
        }

        public static IObservable<FileEvent> FileEvents<T1, T2, T3, T4, T5>(this IObservable<object> source) where T1 : FileEvent where T2 : FileEvent where T3 : FileEvent where T4 : FileEvent where T5 : FileEvent
        {
            return source.Filter<T1, T2, T3, T4, T5>().OfType<FileEvent>();
        }

        public static IObservable<FileEvent> FileEvents<T1, T2, T3, T4, T5, T6>(this IObservable<object> source) where T1 : FileEvent where T2 : FileEvent where T3 : FileEvent where T4 : FileEvent where T5 : FileEvent where T6 : FileEvent
        {
            return source.Filter<T1, T2, T3, T4, T5, T6>().OfType<FileEvent>();
        }

        #endregion

        #region CommentEvents - from Filters

        /// <summary>
        /// CommentEvent is concrete, so a bare CommentEvent instance passes this overload but not
        /// one that lists only CommentCreated or CommentStateChanged.
        /// </summary>
        public static IObservable<CommentEvent> CommentEvents(this IObservable<object> source)
        {
            return source.OfType<CommentEvent>();
        }

        public static IObservable<CommentEvent> CommentEvents<T1>(this IObservable<object> source) where T1 : CommentEvent
        {
            return source.Filter<T1>().OfType<CommentEvent>();
        }

        public static IObservable<CommentEvent> CommentEvents<T1, T2>(this IObservable<object> source) where T1 : CommentEvent where T2 : CommentEvent
        {
            return source.Filter<T1, T2>().OfType<CommentEvent>();
        }

        public static IObservable<CommentEvent> CommentEvents<T1, T2, T3>(this IObservable<object> source) where T1 : CommentEvent where T2 : CommentEvent where T3 : CommentEvent
        {
            return source.Filter<T1, T2, T3>().OfType<CommentEvent>();
        }

        public static IObservable<CommentEvent> CommentEvents<T1, T2, T3, T4>(this IObservable<object> source) where T1 : CommentEvent where T2 : CommentEvent where T3 : CommentEvent where T4 : CommentEvent
        {
            return source.Filter<T1, T2, T3, T4>().OfType<CommentEvent>();
        }

        public static IObservable<CommentEvent> CommentEvents<T1, T2, T3, T4, T5>(this IObservable<object> source) where T1 : CommentEvent where T2 : CommentEvent where T3 : CommentEvent where T4 : CommentEvent where T5 : CommentEvent
        {
            return source.Filter<T1, T2, T3, T4, T5>().OfType<CommentEvent>();
        }

        public static IObservable<CommentEvent> CommentEvents<T1, T2, T3, T4, T5, T6>(this IObservable<object> source) where T1 : CommentEvent where T2 : CommentEvent where T3 : CommentEvent where T4 : CommentEvent where T5 : CommentEvent where T6 : CommentEvent
        {
            return source.Filter<T1, T2, T3, T4, T5, T6>().OfType<CommentEvent>();
        }

        #endregion

        #region Generic - from Filters

        /// <summary>
        /// These generic filters sit beneath every family method. Each test uses is, which is false
        /// for null, so a null item never passes any of them. It also matches subclasses and
        /// interface implementations of a listed type, not just exact types, and the element type
        /// stays object.
        /// </summary>
        public static IObservable<object> Filter<T1>(this IObservable<object> source)
        {
            return source.Where(item => item is T1);
        }

        /// <summary>
        /// The tests run left to right and stop at the first match, so the order of the types
        /// changes only the cost, never which items pass.
        /// </summary>
        public static IObservable<object> Filter<T1, T2>(this IObservable<object> source)
        {
            return source.Where(item => item is T1 || item is T2);
        }

        public static IObservable<object> Filter<T1, T2, T3>(this IObservable<object> source)
        {
            return source.Where(item => item is T1 || item is T2 || item is T3);
        }

        public static IObservable<object> Filter<T1, T2, T3, T4>(this IObservable<object> source)
        {
            return source.Where(item => item is T1 || item is T2 || item is T3 || item is T4);
        }

        public static IObservable<object> Filter<T1, T2, T3, T4, T5>(this IObservable<object> source)
        {
            return source.Where(item => item is T1 || item is T2 || item is T3 || item is T4 || item is T5);
        }

        public static IObservable<object> Filter<T1, T2, T3, T4, T5, T6>(this IObservable<object> source)
        {
            return source.Where(item => item is T1 || item is T2 || item is T3 || item is T4 || item is T5 || item is T6);
        }

        /// <summary>
        /// No family method wraps this seven-type overload. Its type parameters have no
        /// constraints, so any types can be listed, interfaces included.
        /// </summary>
        public static IObservable<object> Filter<T1, T2, T3, T4, T5, T6, T7>(this IObservable<object> source)
        {
            return source.Where(item => item is T1 || item is T2 || item is T3 || item is T4 || item is T5 || item is T6 || item is T7);
        }

        #endregion
    }
}
