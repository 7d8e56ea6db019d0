/*
 * Unread message count for one channel, identified by its type and id; an absent count
 * deserializes as 0.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class MessageOverviewResponse
    {
        [DataMember(Name = "channel_type")]
        public string ChannelType { get; set; }

        [DataMember(Name = "channel_id")]
        public string ChannelId { get; set; }

        [DataMember(Name = "unread_count")]
        public int UnreadCount { get; set; }
    }
}
