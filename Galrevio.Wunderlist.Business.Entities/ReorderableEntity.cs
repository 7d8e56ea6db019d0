/*
 * Entity with a double Position used for ordering. A local change journals "position" and raises
 * PostionChanged only when the value differs. A server value from OnApplyValues sets the position
 * without journaling but still raises the event. CompareTo orders by Position.
 */
using System;
using System.Collections.Generic;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Entities
{
    public abstract class ReorderableEntity : Entity, ISortableItem
    {
        private double _position;
        protected ReorderableEntity(bool journalLocalID) : base(journalLocalID)
        {
        }

        public double Position
        {
            get { return _position; }
            set
            {
                // CompareTo treats NaN as equal to NaN, so setting NaN twice journals only once.
                if (_position.CompareTo(value) != 0)
                {
                    _position = value;
                    JournalAdd("position", _position);
                    OnPositionChanged();
                }
            }
        }

        public event EventHandler PostionChanged;

        public int CompareTo(object obj)
        {
            // obj must be an ISortableItem; any other type throws InvalidCastException, and null
            // throws NullReferenceException.
            return Position.CompareTo(((ISortableItem)obj).Position);
        }

        private void OnPositionChanged()
        {
            var handler = PostionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            if (ShouldApplyValue(values, "position"))
            {
                // A null server value becomes 0; any non-double boxed value throws
                // InvalidCastException.
                _position = (double?) values["position"] ?? 0;
                OnPositionChanged();
            }
        }
    }
}
