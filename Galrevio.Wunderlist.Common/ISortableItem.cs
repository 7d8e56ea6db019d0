/*
 * Comparable item with a numeric position and a change-notification event.
 */
using System;

namespace Galrevio.Wunderlist.Common
{
	public interface ISortableItem : IComparable
	{
		double Position { get; }

		event EventHandler PostionChanged;
	}
}
