/*
 * Holds one string per synced category (lists, tasks, shares, friends, services, reminders,
 * events), with no logic of its own.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public class Fingerprints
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
