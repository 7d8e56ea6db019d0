/*
 * Friend record as returned by the service; it does not derive from DtoResponse, so it repeats the
 * id and the three nullable timestamps itself and adds avatar, email, facebook, name and provider
 * fields, all as strings.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class FriendResponse
    {
        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        /// <summary>
        /// Nullable like DtoResponse's timestamps, so absent keys stay null.
        /// </summary>
        [DataMember(Name = "created_at")]
        public DateTime? CreatedAt { get; set; }

        [DataMember(Name = "deleted_at")]
        public DateTime? DeletedAt { get; set; }

        [DataMember(Name = "updated_at")]
        public DateTime? UpdatedAt { get; set; }

        [DataMember(Name = "avatar")]
        public string Avatar { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "facebook")]
        public string Facebook { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "provider_id")]
        public string ProviderID { get; set; }

        [DataMember(Name = "provider_type")]
        public string ProviderType { get; set; }
    }
}
