/*
 * Holds byte counts for a transfer and turns them into a whole percentage. The offset is added to
 * both current and length before dividing, and a missing or zero length or a missing current
 * yields 0. For example, current 50, length 200 and offset 0 give 25, and 199 of 200 truncates to
 * 99.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class ProgressInfo
    {
        public Int64? ContentLength { get; set; }
        public Int64? Current { get; set; }

        public int CalculateRate()
        {
            return CalculateRate(0);
        }

        public int CalculateRate(Int64 offset)
        {
            return CalculateRate(Current, ContentLength, offset);
        }

        private static int CalculateRate(Int64? current, Int64? contentLength, Int64 offset)
        {
            if (contentLength == null || contentLength.Value == 0 || current == null)
            {
                return 0;
            }

            return CalculateRate(current.Value + offset, contentLength.Value + offset);
        }

        public static int CalculateRate(Int64 current, Int64 contentLength)
        {
            return (int)(current * 100 / contentLength);
        }
    }
}
