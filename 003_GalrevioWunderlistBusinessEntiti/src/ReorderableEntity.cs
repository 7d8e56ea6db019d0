using System;
using System.Collections.Generic;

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
                // Setting the same value adds nothing to the journal.
                if (_position.CompareTo(value) != 0)
                {
                    _position = value;
                    JournalAdd("position", _position);
                }
            }
        }

        /// <summary>
        /// Server values set the field directly so they are not journaled back as client edits; a
        /// null position becomes 0.
        /// </summary>
        protected override void OnApplyValues(Dictionary<string, object> values)
        {
            base.OnApplyValues(values);

            if (ShouldApplyValue(values, "position"))
            {
                _position = (double?) values["position"] ?? 0;
            }
        }
    }
}
