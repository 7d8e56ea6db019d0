/*
 * Assigns double Position values to ReorderableEntity items so they sort at the start, at the end,
 * or just before a chosen item of an ObservableSortedList. Append and Prepend step by Step outward
 * from the last or first item not being moved. Other moves split the gap between insertBefore and
 * its nearest unmoved predecessor evenly among the moved items. Only Insert adds items to the
 * list; the other operations only rewrite positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business
{
  public class EntityPositioner<TEntity> where TEntity : ReorderableEntity
  {
    #region -- Constants

    /// <summary>
    /// Gap between consecutive positions written by Append and Prepend.
    /// </summary>
    private const double Step = 10d;

    #endregion

    #region -- Constructors
    /// <summary>
    /// Neighbours are looked up in this list's current order; only Insert adds to it.
    /// </summary>
    private readonly ObservableSortedList<TEntity> _items;

    public EntityPositioner(ObservableSortedList<TEntity> items)
    {
      _items = items;
    }
    #endregion

    #region Individual

    #region move
    public void Move(TEntity item, TEntity insertBefore)
    {
      Move(new List<TEntity> { item },
           insertBefore);
    }
    #endregion move

    #region move batch

    public void Move(List<TEntity> items, TEntity insertBefore)
    {
      UpdatePositions(items, insertBefore);
    }
    #endregion move batch

    #region insert
    public void Insert(TEntity item, TEntity insertBefore)
    {
      Insert(new List<TEntity> { item },
             insertBefore);
    }

    public void Insert(List<TEntity> items, TEntity insertBefore)
    {
      // Positions are set before AddRange, so the new items are not yet seen as neighbours.
      UpdatePositions(items, insertBefore);
      _items.AddRange(items);
    }
    #endregion insert

    #region append
    public void Append(TEntity move)
    {
      Append(new List<TEntity> { move });
    }

    public void Append(List<TEntity> move)
    {
      // Moved items are skipped as anchors, and with no unmoved item counting starts at 0.
      // Example: with positions 0, 10, 20, moving the item at 10 gives it 30.
      var lastNotMoved = _items.LastOrDefault(t => !move.Contains(t));
      double position = lastNotMoved == null ? 0 : lastNotMoved.Position;
      foreach (var item in move)
      {
        position += Step;
        item.Position = position;
      }
    }
    #endregion append

    #region prepend
    public void Prepend(TEntity move)
    {
      Prepend(new List<TEntity> { move });
    }

    public void Prepend(List<TEntity> move)
    {
      var firstNotMoved = _items.FirstOrDefault(t => !move.Contains(t));
      double position = firstNotMoved == null ? 0 : firstNotMoved.Position;
      // Walking the batch backwards keeps its order: with the first unmoved item at 0, moving [a,
      // b] gives b = -10 and a = -20.
      foreach (var item in Enumerable.Reverse(move))
      {
        position -= Step;
        item.Position = position;
      }
    }

    #endregion prepend
    #endregion Individual

    #region Helpers

    /// <summary>
    /// Scenarios:
    /// 1. Start: 0, 10(move), 20, 30, 40
    ///   Prepend insertBefore = this[0]
    ///   Append insertBefore = null
    /// 2. Prepend: 0, 10(move), 20, 30(move), 40, where insert = 20
    ///  before: 0 | 10, 20 | 30, 40
    ///  delta: 10 (20 - 10)
    ///  newDelta: 10 / (2 + 1)
    ///  30 => 20 - 1 * (10 / (2 + 1)) = 17
    ///  10 => 17 - 2 * (10 / (2 + 1)) = 14
    ///  after: 0, 14, 17, 20, 30(17+3), 40(30+10)
    /// 3. Append: 0, 10(move), 20, 30(move), 40, where insert = 30
    /// 4. Append: 0, 10(move), 20, 30, 40(move), where insert = 40
    /// </summary>
    private void UpdatePositions(List<TEntity> move, TEntity insertBefore)
    {
      if (Appending(move, insertBefore))
      {
        Append(move);
        return;
      }

      if (Prepending(move, insertBefore))
      {
        Prepend(move);
        return;
      }

      double positionDelta = DetermineDelta(move, insertBefore);
      // [start, end], count items after Start; for above example end = 20
      //  => newDelta = positionDelta / (count(20, x] + 1)
      double newDelta = positionDelta / (move.Count + 1);

      // idea here: _items[0].position = insertBefore - delta
      double lastItemPosition = insertBefore.Position;
      // Reverse order puts the batch's last item closest to insertBefore. Example: with positions
      // 0, 10, 20, 30, 40, moving 10 and 30 before 40 uses 20 as the anchor and newDelta = 20 / 3,
      // so 30 becomes about 33.3 and 10 about 26.7.
      foreach (var item in Enumerable.Reverse(move))
      {
        lastItemPosition -= newDelta;
        item.Position = lastItemPosition;
      }
    }

    private bool Prepending(List<TEntity> move, TEntity insertBefore)
    {
      int insertIndex = _items.IndexOf(insertBefore);
      // True when every item before insertBefore is being moved; an insertBefore missing from the
      // list gives index -1 and also yields true.
      return !_items.Any(t => _items.IndexOf(t) < insertIndex && !move.Contains(t));
    }

    private bool Appending(List<TEntity> move, TEntity insertBefore)
    {
      return insertBefore == null;
    }

    private double DetermineDelta(IEnumerable<TEntity> move, TEntity insertBefore)
    {
      return DetermineDelta(_items, move, insertBefore);
    }

    private double DetermineDelta(IEnumerable<TEntity> all, IEnumerable<TEntity> move, TEntity insertBefore)
    {
      var allItems = all.ToList();
      var moveList = move.ToList();

      int insertBeforeIndex = allItems.IndexOf(insertBefore);
      // Always finds an item: Prepending returned false, so an unmoved item precedes insertBefore.
      var previousAfterDelete = allItems.Take(insertBeforeIndex).Last(item => !moveList.Contains(item));
      var allCleaned = allItems.Except(moveList).ToList();
      int previousIndexCleaned = allCleaned.IndexOf(previousAfterDelete);
      int insertBeforeIndexCleaned = allCleaned.IndexOf(insertBefore);
      if (insertBeforeIndexCleaned >= allCleaned.Count)
      {
        return Step;        
      }

      // An insertBefore that is itself moved is gone from the cleaned list and is taken as is.
      var insertBeforeCleaned = insertBeforeIndexCleaned < 0 ? insertBefore : allCleaned[insertBeforeIndexCleaned];
      return insertBeforeCleaned.Position - allCleaned[previousIndexCleaned].Position;
    }
    #endregion Helpers
  }

}
