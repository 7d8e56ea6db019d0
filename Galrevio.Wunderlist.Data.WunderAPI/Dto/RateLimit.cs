/*
 * Plain holder for hard and soft limits, not a data contract; either limit may be null.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    public class RateLimit
    {
        public RateLimit(int? hard, int? soft)
        {
            Hard = hard;
            Soft = soft;
        }

        public int? Hard { get; set; }
        public int? Soft { get; set; }
    }
}
