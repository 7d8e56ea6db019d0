/*
 * Unit in which a recurrence interval is counted, or None.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public enum RecurrenceType
    {
        None,
        Days,
        Weeks,
        Months,
        Years,
    }
}
