/*
 * User on the other side of a share, with email, id, name, provider fields and the avatar under
 * the key avatar; EventResponse reuses it for the triggering user.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class SharePeer
    {
        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "provider_id")]
        public string ProviderID { get; set; }

        [DataMember(Name = "provider_type")]
        public string ProviderType { get; set; }

        [DataMember(Name = "avatar")]
        public string AvatarAddress { get; set; }
    }
}
