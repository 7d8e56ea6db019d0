/*
 * Observable collection that ignores duplicate inserts and clears by removing items one at a time,
 * so observers get each removal instead of a reset.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Entities
{
    internal class FixupCollection<T> : ObservableCollection<T>
    {        
        protected override void ClearItems()
        {
            new List<T> (this).ForEach (t => Remove (t));
        }

        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
                base.InsertItem(index, item);
        }
    }
}
