/*
 * An observable collection that ignores the index a caller gives and inserts each item where
 * ascending Position puts it. It listens to each item's position event so it can move the item
 * when that position changes.
 */
using System;
using System.Collections.ObjectModel;

namespace Galrevio.Wunderlist.Common
{
	/// <summary>
	/// Keeps its items ordered by Position and moves an item again when its position changes.
	/// </summary>
	public class ObservableSortedList<T> : ObservableCollection<T> where T : ISortableItem
	{
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(SortedIndex(item, -1), item);
			item.PostionChanged += OnPositionChanged;
		}

		protected override void SetItem(int index, T item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			this[index].PostionChanged -= OnPositionChanged;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (T item in this)
			{
				item.PostionChanged -= OnPositionChanged;
			}
			base.ClearItems();
		}

		private void OnPositionChanged(object sender, EventArgs e)
		{
			int oldIndex = IndexOf((T)sender);
			if (oldIndex >= 0)
			{
				int newIndex = SortedIndex((T)sender, oldIndex);
				// SortedIndex counts the skipped old slot, so a forward target is one too high
				// once the item is lifted out. For example, with A(10), B(20), C(30), A changing
				// to 25 gives newIndex 2, and MoveItem(0, 1) yields B, A, C.
				MoveItem(oldIndex, newIndex > oldIndex ? newIndex - 1 : newIndex);
			}
		}

		private int SortedIndex(T item, int skip)
		{
			int index = 0;
			while (index < Count && (index == skip || this[index].Position <= item.Position))
			{
				index++;
			}
			return index;
		}
	}
}
