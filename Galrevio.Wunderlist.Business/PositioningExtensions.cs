/*
 * Extension methods that let callers position ReorderableEntity items directly on an
 * ObservableSortedList. Each call wraps the collection in a new EntityPositioner and forwards to
 * the matching method. The positioner keeps no state besides the list, so a fresh instance per
 * call is enough.
 */
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business
{
  public static class PositioningExtensions
  {
    #region append
    /// <summary>
    /// Places the item Step after the last item of the collection that is not being moved.
    /// </summary>
    public static void Append<TEntity>(this ObservableSortedList<TEntity> collection, TEntity item) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Append(item);
    }

    public static void Append<TEntity>(this ObservableSortedList<TEntity> collection, List<TEntity> items) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Append(items);
    }
    #endregion append

    #region prepend
    /// <summary>
    /// Places the item Step before the first unmoved item of the collection.
    /// </summary>
    public static void Prepend<TEntity>(this ObservableSortedList<TEntity> collection, TEntity item) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Prepend(item);
    }

    public static void Prepend<TEntity>(this ObservableSortedList<TEntity> collection, List<TEntity> items) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Prepend(items);
    }
    #endregion prepend

    #region move
    /// <summary>
    /// Rewrites Position for an item; the collection itself gains or loses nothing.
    /// </summary>
    public static void Move<TEntity>(this ObservableSortedList<TEntity> collection, TEntity item, TEntity insertBefore) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Move(item, insertBefore);
    }

    public static void Move<TEntity>(this ObservableSortedList<TEntity> collection, List<TEntity> items, TEntity insertBefore) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Move(items, insertBefore);
    }
    #endregion move

    #region insert
    /// <summary>
    /// Unlike Move, also adds the item to the collection after its position is set.
    /// </summary>
    public static void Insert<TEntity>(this ObservableSortedList<TEntity> collection, TEntity item, TEntity insertBefore) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Insert(item, insertBefore);
    }

    public static void Insert<TEntity>(this ObservableSortedList<TEntity> collection, List<TEntity> items, TEntity insertBefore) where TEntity : ReorderableEntity
    {
      new EntityPositioner<TEntity>(collection).Insert(items, insertBefore);
    }
    #endregion insert

  }

}
