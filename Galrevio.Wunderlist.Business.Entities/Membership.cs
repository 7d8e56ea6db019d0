/*
 * Membership record for a list: member id, owner flag and pending flag.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public class Membership
    {
        public string ID { get; set; }
        public bool IsOwner { get; set; }
        public bool IsPending { get; set; }
    }
}
