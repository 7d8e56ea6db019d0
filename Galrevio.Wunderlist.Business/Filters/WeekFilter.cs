/*
 * Filters tasks down to incomplete ones due before a bound seven days after today, and groups them
 * by day. The base test runs first, then the due date is compared with the injected current date,
 * which also drives the day-based ordering and grouping. Creating, dropping and absorbing tasks
 * are all turned off.
 */
using System;
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Filters
{
    public class WeekFilter : TaskFilter
    {
        private readonly ICurrentDate _date;
        private readonly bool _useShortDate;

        public WeekFilter(TaskPositioner positioner, ICurrentDate date)
            : this(positioner, date, false)
        {
        }

        /// <summary>
        /// The flag is only stored here and handed to each group info.
        /// </summary>
        internal WeekFilter(TaskPositioner positioner, ICurrentDate date, bool useShortDate)
            : base(new ByDayComparer(date), positioner)
        {
            this._date = date;
            this._useShortDate = useShortDate;
        }

        public override bool AllowCreateTask
        {
            get
            {
                return false;
            }
        }

        public override bool AllowDropTasks(IEnumerable<Task> tasks)
        {
            return false;
        }


        /// <summary>
        /// An empty body leaves the passed tasks untouched.
        /// </summary>
        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
        }

        public override bool Match(Task task)
        {
            if (!base.Match(task) || task.IsCompleted)
            {
                return false;
            }
            var dueDate = task.DueDate;
            DateTime today = this._date.Today;
            // The bound is exclusive: if today is day 1, tasks due up to day 7 match. There is no
            // lower bound, so overdue tasks match too.
            var tomorrowAndSixDays = today.AddDays(7);
            return dueDate < tomorrowAndSixDays;
        }
        public override IGroupInfo GetGroupInfo(Task task)
        {
            return new ByDayGroupInfo(task, this._date, this._useShortDate);
        }
    }
}
