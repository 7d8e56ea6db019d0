/*
 * Counts overall and daily uses of a quota together with the date they were last updated. The
 * increment and reset methods leave this instance unchanged and return a new one dated today.
 * IsToday tells a caller whether Daily still refers to the current day.
 */
using System;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class ConsumedQuota
    {
        public ConsumedQuota() { }
        public ConsumedQuota(int overall, int daily, DateTime? date)
        {
            Overall = overall;
            Daily = daily;
            Date = date;
        }

        public int Overall { get; set; }
        public int Daily { get; set; }
        public DateTime? Date { get; set; }

        public bool IsToday
        {
            get
            {
                // Date is set from DateTime.Today.Date, so it is at midnight and compares equal to
                // Today on the same day; a null Date counts as not today.
                return this.Date != null ? this.Date.Value == DateTime.Today : false;
            }
        }

        /// <summary>
        /// Leaves Daily as it is, e.g. Overall 4, Daily 0 becomes 5 and 0.
        /// </summary>
        public ConsumedQuota IncrementOverall() 
        {
            return new ConsumedQuota(Overall + 1, Daily, DateTime.Today.Date);
        }

        public ConsumedQuota IncrementDaily() 
        {
            return new ConsumedQuota(Overall, Daily + 1, DateTime.Today.Date);
        }
        
        public ConsumedQuota ResetDaily()
        {
            // Keeps Overall, e.g. Overall 5, Daily 3 becomes 5 and 0.
            return new ConsumedQuota(Overall, 0, DateTime.Today.Date);
        }
    }
}
