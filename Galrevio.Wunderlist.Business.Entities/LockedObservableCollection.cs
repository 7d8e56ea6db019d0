/*
 * Each mutation override takes the lock and then calls the base. Reads copy Items into a new List
 * under the same lock and hand out that list's enumerator. Later changes therefore never disturb
 * an enumeration in progress.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galrevio.Wunderlist.Business.Entities
{
    /// <summary>
    /// Changes under its SyncRoot and enumerates a copy taken under it, so the sync threads can
    /// read the workspace while it is being edited.
    /// </summary>
    public class LockedObservableCollection<T> : ObservableCollection<T>, IEnumerable<T>
    {
        public LockedObservableCollection()
        {
        }

        public LockedObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        public new IEnumerator<T> GetEnumerator()
        {
            // SyncRoot here is the extension property, because Collection<T> implements it
            // explicitly. The copy is taken inside the lock, and the enumerator is returned after
            // the lock is released.
            lock (this.SyncRoot)
            {
                return new List<T>(Items).GetEnumerator();
            }
        }

        /// <summary>
        /// Re-implementing both interfaces makes foreach over an interface-typed variable, and
        /// every LINQ operator, get the snapshot too. The `new` method alone only hides the base
        /// enumerator for callers holding this exact type.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override void InsertItem(int index, T item)
        {
            // ObservableCollection raises CollectionChanged from within the base call, so handlers
            // run while this lock is held.
            lock (this.SyncRoot) base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            lock (this.SyncRoot) base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            lock (this.SyncRoot) base.RemoveItem(index);
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            lock (this.SyncRoot) base.MoveItem(oldIndex, newIndex);
        }

        protected override void ClearItems()
        {
            lock (this.SyncRoot) base.ClearItems();
        }
    }
}
