/*
 * Holds one fingerprint string per list-shaped section of an Update, which SinceBatch passes back
 * as the "since" values.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class LastFetched
    {
        public string Lists { get; set; }
        public string Tasks { get; set; }
        public string Shares { get; set; }
        public string Friends { get; set; }
        public string Services { get; set; }
        public string Reminders { get; set; }
        public string Events { get; set; }
    }
}
