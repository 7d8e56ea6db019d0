/*
 * Share as returned by the service: sender and recipient as FriendResponse records, the shared
 * resource's id and type, and a nullable accepted time that stays null while absent.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ShareResponse : DtoResponse
    {
        [DataMember(Name = "accepted_at")]
        public DateTime? AcceptedAt { get; set; }

        [DataMember(Name = "recipient")]
        public FriendResponse Recipient { get; set; }

        [DataMember(Name = "sender")]
        public FriendResponse Sender { get; set; }

        [DataMember(Name = "resource_id")]
        public string ResourceID { get; set; }

        [DataMember(Name = "resource_type")]
        public string ResourceType { get; set; }
    }
}
