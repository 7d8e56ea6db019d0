/*
 * The day is read through ICurrentDate; CurrentDate returns DateTime.Today, the local date with a
 * zero time.
 */
using System;

namespace Galrevio.Wunderlist.Business
{
    public interface ICurrentDate
    {
        DateTime Today { get; }
    }

    /// <summary>
    /// The machine's local date.
    /// </summary>
    public class CurrentDate : ICurrentDate
    {
        public DateTime Today
        {
            get { return DateTime.Today; }
        }
    }
}
