/*
 * Holds one named property value, and the two-argument constructor also stamps it with the local
 * time it was made; InProgress starts false.
 */
using System;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Change
    {
        public Change()
        {
        }

        public Change(string propertyName, object propertyValue)
        {
            Name = propertyName;
            Value = propertyValue;
            CreatedAt = DateTime.Now;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public bool InProgress { get; set; }

        public DateTime CreatedAt { get; set; }
    }
}
