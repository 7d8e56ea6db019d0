/*
 * Orders tasks by due date, but treats all dates up to today as one day. Ties and tasks with no
 * due date fall back to list order.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Entities;
    using Galrevio.Wunderlist.Common;

    public class ByDayComparer : IComparer<Task>
    {
        private readonly ICurrentDate _date;

        public ByDayComparer(ICurrentDate date)
        {
            _date = date;
        }

        public int Compare(Task x, Task y)
        {
            var compare = 0;

            // When either task has no due date, compare stays 0 and list order decides.
            if(x.DueDate != null && y.DueDate != null)
            {
                if(x.DueDate != y.DueDate)
                {
                    compare = CompareDueDates(x.DueDate.Value, y.DueDate.Value);
                }
            }

            return compare == 0 ? new ByTaskListComparer().Compare(x, y) : compare;
        }

        private int CompareDueDates(System.DateTime x, System.DateTime y)
        {
            // Yesterday and today both fall on or before Today, so they count as equal and list
            // order decides. Tomorrow against the day after compares by date.
            if(x <= _date.Today && y <= _date.Today)
            {
                return 0;
            }
            return x.CompareTo(y);
        }
    }
}
