/*
 * Describes one event on a resource: who triggered it, whether it was read, which resource it
 * concerns, and a message whose placeholders are looked up by key in a nested dictionary.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class EventResponse : DtoResponse
    {
        /// <summary>
        /// Plain bool, so an absent read key deserializes as false.
        /// </summary>
        [DataMember(Name = "read")]
        public bool Read { get; set; }

        [DataMember(Name = "resource_type")]
        public string ResourceType { get; set; }

        [DataMember(Name = "resource_id")]
        public string ResourceID { get; set; }

        [DataMember(Name = "trigger")]
        public string Trigger { get; set; }
        
        /// <summary>
        /// Reuses SharePeer, so the triggering user arrives with the same email, id, name, provider
        /// and avatar keys as a share peer.
        /// </summary>
        [DataMember(Name = "triggered_by")]
        public SharePeer TriggeredBy { get; set; }

        [DataMember(Name = "event_message")]
        public Message EventMessage { get; set; }

        /// <summary>
        /// Extra string values attached to the event, under no fixed keys.
        /// </summary>
        [DataMember(Name = "data")]
        public Dictionary<string, string> Data { get; set; }

        [DataContract]
        public class Message
        {
            [DataMember(Name = "translation")]
            public string Translation { get; set; } 

            /// <summary>
            /// Each key maps to a Placeholder that holds its own substring, type and id strings.
            /// </summary>
            [DataMember(Name = "placeholders")]
            public Dictionary<string, Placeholder> Placeholders { get; set; } 
        }

        [DataContract]
        public class Placeholder
        {
            [DataMember(Name = "substring")]
            public string Substring { get; set; } 

            [DataMember(Name = "type")]
            public string Type { get; set; } 

            [DataMember(Name = "id")]
            public string Id { get; set; } 
        }
    }
}
