using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using System.Collections.Generic;
using System.Linq;

namespace Galrevio.Wunderlist.Business
{
    public static partial class Positioner
    {
        /// <summary>
        /// Fallback position gap returned by DetermineDelta.
        /// </summary>
        private const double Step = 10.0;

        /// <summary>
        /// Moves an item within a given collection to a different position so that the item is positioned
        /// immediately before the given item.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="source">The collection to operate on.</param>
        /// <param name="move">The item to be moved. This may or may not be in the list <paramref name="source"/>.</param>
        /// <param name="insertBefore">The item that the moved item will be positioned immediately before.</param>
        public static void MoveBefore<TEntity>(IList<TEntity> source, TEntity move, TEntity insertBefore)
            where TEntity : class, ISortableItem
        {
            MoveBefore(source, new List<TEntity> { move }, insertBefore);
        }

        /// <summary>
        /// Moves an item within a given collection to the bottom of that collection.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="source">The collection to operate on.</param>
        /// <param name="move">The item to move. This may or may not already be within <paramref name="source"/>.</param>
        public static void MoveToBottom<TEntity>(IList<TEntity> source, TEntity move)
            where TEntity : class, ISortableItem
        {
            MoveToBottom(source, new List<TEntity> { move });
        }

        /// <summary>
        /// Moves an item within a given collection to the top of that collection.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="source">The collection to operate on.</param>
        /// <param name="move">The item to move. This may or may not already be within <paramref name="source"/>.</param>
        public static void MoveToTop<TEntity>(IList<TEntity> source, TEntity move)
            where TEntity : class, ISortableItem
        {
            MoveToTop(source, new List<TEntity> { move });
        }

        /// <summary>
        /// True when every item before insertBefore is itself being moved. If insertBefore is
        /// absent, insertIndex is -1 and this is also true.
        /// </summary>
        private static bool Prepending<TEntity>(IList<TEntity> source, IList<TEntity> move, TEntity insertBefore)
            where TEntity : class, ISortableItem
        {
            var insertIndex = source.IndexOf(insertBefore);
            return !source.Any(t => source.IndexOf(t) < insertIndex && !move.Contains(t));
        }

        /// <summary>
        /// A null insertBefore means the items go to the end.
        /// </summary>
        private static bool Appending<TEntity>(TEntity insertBefore)
            where TEntity : class, ISortableItem
        {
            return insertBefore == null;
        }

        /// <summary>
        /// Returns the position gap between the last unmoved item before insertBefore and
        /// insertBefore itself, with moved items removed. Example: positions 10, 20, 30, moving 20
        /// before 30, gives 30 - 10 = 20.
        /// </summary>
        private static double DetermineDelta<TEntity>(IEnumerable<TEntity> source, IList<TEntity> move, TEntity insertBefore)
            where TEntity : class, ISortableItem
        {
            var all = source.ToList();

            var insertIndex = all.IndexOf(insertBefore);
            // Last needs at least one earlier unmoved item, which is the case Prepending returns
            // false for.
            var item = all.Take(insertIndex).Last(i => !move.Contains(i));

            var filtered = all.Except(move).ToList();
            var itemIndex = filtered.IndexOf(item);
            var insertIndexInFiltered = filtered.IndexOf(insertBefore);

            if (insertIndexInFiltered >= filtered.Count)
                return Step;

            return filtered[insertIndexInFiltered].Position - filtered[itemIndex].Position;
        }
    }
}
