/*
 * Plain data holder for a list share: list, sender and recipient identifiers, acceptance time and
 * a dependencies-loaded flag, with no behavior.
 */
using System;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Share
    {
        public Share()
        {
        }

        public string RemoteID { get; set; }
        public DateTime? AcceptedAt { get; set; }
        public string ListID { get; set; }
        public string SenderID { get; set; }
        public string RecipientID { get; set; }
        public bool DependenciesLoaded { get; set; }
    }
}
