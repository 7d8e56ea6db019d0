/*
 * Describes a day group in a by-date view. A past or missing due date is treated as today. The
 * caption is a day name, or a short date when requested. Two groups are equal when their captions
 * are equal. Dropping tasks onto a group sets their due date to that group's day.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System;
    using System.Collections.Generic;
    using Contracts;
    using Entities;
    using Galrevio.Wunderlist.Common;

    public class ByDayGroupInfo : IGroupInfo
    {
        private readonly bool _useShortDate;
        private DateTime? _dueDate;

        public ByDayGroupInfo(Task task, ICurrentDate date, bool useShortDate = false) : this(task.DueDate, date, useShortDate)
        {
        }

        public ByDayGroupInfo(DateTime? dueDate, ICurrentDate date, bool useShortDate = false)
        {
            _useShortDate = useShortDate;
            // A null dueDate makes the lifted >= comparison false, so null and any past date both
            // become Today.
            _dueDate = dueDate >= date.Today ? dueDate : date.Today;

            CaptionVisible = true;
        }

        public string Caption
        {
            get
            {
                return !_useShortDate ? TimeFormatter.ToDayFormat(_dueDate) : TimeFormatter.ToShortDateString(_dueDate);
            }
        }

        public bool CaptionVisible
        {
            get;
            private set;
        }

        public bool AllowReorderTasks
        {
            get
            {
                return false;
            }
        }

        public void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                // Dropping onto the group that holds overdue tasks gives the dropped tasks today's
                // date, not their old one.
                task.ChangeDueDate(_dueDate);
            }
        }

        public override bool Equals(object obj)
        {
            return obj is ByDayGroupInfo && Equals((ByDayGroupInfo)obj);
        }

        /// <summary>
        /// Equality rests on caption text alone, so groups with the same caption merge even if
        /// their stored dates differ. GetHashCode follows the same rule.
        /// </summary>
        private bool Equals(ByDayGroupInfo other)
        {
            return other.Caption.Equals(Caption);
        }

        public override int GetHashCode()
        {
            return Caption.GetHashCode();
        }
    }
}
