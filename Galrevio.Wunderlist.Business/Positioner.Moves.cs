/*
 * MoveBefore chooses one of three placements: the bottom, the top, or the gap before a target.
 * MoveToBottom and MoveToTop are also public on their own. Every move works only by writing new
 * Position values through SetPosition; the passed lists are never reordered.
 */
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using System.Collections.Generic;
using System.Linq;

namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// The moves themselves. Items are placed by their positions, whatever order the collection
    /// holds them in; the moved items keep their order among themselves.
    /// </summary>
    public static partial class Positioner
    {
        public static void MoveBefore<TEntity>(IList<TEntity> source, IList<TEntity> move, TEntity insertBefore)
            where TEntity : class, ISortableItem
        {
            // A sorted copy is made for the checks, leaving source untouched.
            var sorted = source.OrderBy(item => item.Position).ToList();
            if (Appending(insertBefore))
            {
                MoveToBottom(sorted, move);
                return;
            }
            if (Prepending(sorted, move, insertBefore))
            {
                MoveToTop(sorted, move);
                return;
            }

            // The moved items share the gap before insertBefore evenly.
            double delta = DetermineDelta(sorted, move, insertBefore) / (move.Count + 1);
            // Example: with a gap of 3 and two moved items, delta is 1. If insertBefore sits at
            // 10, the last moved item goes to 9 and the first to 8.
            double position = insertBefore.Position;
            // Walking backwards from the target keeps the moved items in their given order.
            foreach (var item in move.Reverse())
            {
                position -= delta;
                SetPosition(item, position);
            }
        }

        public static void MoveToBottom<TEntity>(IList<TEntity> source, IList<TEntity> move)
            where TEntity : class, ISortableItem
        {
            // Moved items are excluded so that their old positions don't count as the bottom. For
            // example, if the last other item sits at 5, the moved items get 5+Step, 5+2·Step, and
            // so on. With nothing else present, counting starts at 0.
            var last = source.Where(item => !move.Contains(item)).OrderBy(item => item.Position).LastOrDefault();
            double position = last == null ? 0 : last.Position;
            foreach (var item in move)
            {
                position += Step;
                SetPosition(item, position);
            }
        }

        public static void MoveToTop<TEntity>(IList<TEntity> source, IList<TEntity> move)
            where TEntity : class, ISortableItem
        {
            var first = source.Where(item => !move.Contains(item)).OrderBy(item => item.Position).FirstOrDefault();
            double position = first == null ? 0 : first.Position;
            // Reversed, so the first moved item ends lowest; above the first other item at 5, they
            // take 5−2·Step and then 5−Step.
            foreach (var item in move.Reverse())
            {
                position -= Step;
                SetPosition(item, position);
            }
        }

        /// <summary>
        /// Any ISortableItem that is not a ReorderableEntity makes this cast throw
        /// InvalidCastException. The cast through object is what lets the generic type be cast at
        /// all.
        /// </summary>
        private static void SetPosition<TEntity>(TEntity item, double position)
            where TEntity : class, ISortableItem
        {
            ((ReorderableEntity)(object)item).Position = position;
        }
    }
}
