/*
 * Lowercase recurrence units, ordered from shortest to longest period.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    public enum RecurrenceType
    {
        day,
        week,
        month,
        year
    }
}
