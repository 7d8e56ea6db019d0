/*
 * List entity holding tasks and memberships. Assigning Tasks hooks the collection so that added
 * tasks get this list as their TaskList, and removed tasks lose it if they still point here. Title
 * changes are trimmed to 255 characters and publish ListTitleChanged. They are journaled only when
 * made locally, not when applied from server values. Deletion publishes ListDeleted unless the
 * same timestamp is applied again. Inbox is a subclass with the fixed remote id "inbox", a
 * localized title, and it never needs sync.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Serialization;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Common.Localization;

namespace Galrevio.Wunderlist.Business.Entities
{
    [XmlInclude(typeof(PrePopulatedList))]
    [XmlInclude(typeof(Inbox))]
    public class TaskList : ReorderableEntity
    {
        public const int TitleMaxLength = 255;

        private ObservableCollection<Membership> _members;
        private ObservableCollection<Task> _tasks;

        #region Constructors
        public TaskList() : this (true)
        {
        }

        public TaskList(bool journalLocalID)
            : base(journalLocalID)
        {
            // Goes through the setter so that FixupTasks is attached from the start.
            Tasks = new ObservableCollection<Task>();
        }

        #endregion

        #region Title

        public virtual string Title { get; set; }

        public virtual bool IsInbox { get; set; }
        #endregion

        #region Members

        public bool IsShared
        {
            // A list counts as shared as soon as it has any membership, including pending ones.
            get { return Members.Count > 0; }
        }

        public ObservableCollection<Membership> Members
        {
            // Created lazily, so Members is never null when read.
            get { return _members ?? (_members = new ObservableCollection<Membership>()); }
            set { _members = value; }
        }

        public Membership Owner
        {
            get
            {
                // Null when the list is unshared or no member is marked as owner.
                return IsShared ? Members.FirstOrDefault(m => m.IsOwner) : null;
            }
        }

        #endregion

        #region Tasks
        public ObservableCollection<Task> Tasks
        {
            get { return _tasks; }
            set
            {
                // Detaches from the old collection so that its later changes no longer reassign
                // tasks to this list.
                if (_tasks != null)
                    _tasks.CollectionChanged -= FixupTasks;

                _tasks = value;

                if (_tasks != null)
                    _tasks.CollectionChanged += FixupTasks;
            }
        }

        public override bool NeedsSync()
        {
            // Inbox lists never sync; other lists defer to the base entity.
            return IsInbox ? false : base.NeedsSync();
        }

        public bool HasUnreadComments()
        {
            lock(Tasks.SyncRoot)
                return Tasks.Where(t => !t.IsDeleted && !t.IsCompleted).Any(t => t.UnreadCommentsCount > 0);
        }

        #endregion
        #region Methods

        public TaskList ChangeTitle(string value)
        {
            ChangeTitle(value, true);
            return this;
        }

        private void ChangeTitle(string value, bool journal)
        {
            // An equal title does nothing: no trim, no event and no journal entry.
            if (value != Title)
            {
                Title = MaxLengthHelper.Trim(value, TitleMaxLength);
                Galrevio.Wunderlist.Common.Events.Current.Publish(new ListTitleChanged(this));

                if (journal)
                {
                    JournalAdd("title", value);
                }
            }
        }

        protected override void Delete(DateTime deletedAt, bool journal)
        {
            // Evaluated before the base call, so it reflects the earlier DeletedAt. The event
            // fires on a first deletion or a different timestamp.
            var publishDeleted = DeletedAt == null || DeletedAt.Value != deletedAt;
            base.Delete(deletedAt, journal);
            if (publishDeleted)
                Galrevio.Wunderlist.Common.Events.Current.Publish(new ListDeleted(this));
        }

        #endregion

        #region IJournaling

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            if (ShouldApplyValue(values, "title"))
            {
                // Passes false so that a title received from the server is not journaled back as a
                // local change.
                ChangeTitle(values["title"] as string, false);
            }
        }

        void FixupTasks(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset, which Clear raises without item lists, is skipped. Tasks removed that way
            // keep their TaskList reference.
            if (e.Action == NotifyCollectionChangedAction.Reset)
                return;

            if (e.NewItems != null)
                foreach (var item in e.NewItems)
                {
                    ((Task)item).TaskList = this;
                }

            if (e.OldItems != null)
                foreach (var item in e.OldItems)
                {
                    // Cleared only if the task still points here, so a task already moved to
                    // another list keeps its new reference.
                    if (ReferenceEquals(((Task)item).TaskList, this))
                        ((Task)item).TaskList = null;
                }
        }

        public override void SetUserID(string userId)
        {
            base.SetUserID(userId);

            // Propagates the user id to every task under the collection's lock.
            lock (Tasks.SyncRoot)
            {
                foreach (Task task in Tasks)
                {
                    task.SetUserID(userId);
                }
            }
        }
        #endregion
    }

    public class Inbox : TaskList
    {
        #region IList

        public override bool IsInbox
        {
            get { return true; }
        }

        public override string RemoteID
        {
            get { return "inbox"; }
            // Assignments are ignored, so the remote id always reads "inbox".
            set { }
        }
        public override string Title
        {
            get { return Translations.smart_list_inbox; }
            // Assignments are ignored; the title always comes from the localized inbox name.
            set { }
        }
        #endregion
    }
}
