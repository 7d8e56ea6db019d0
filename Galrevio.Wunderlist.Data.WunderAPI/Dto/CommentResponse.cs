/*
 * The data-contract shape of a comment as the server returns it. JSON names map onto the members,
 * for example channel_id onto ResourceId, and the author is nested as CommentAuthor.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class CommentResponse
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "channel_id")]
        public string ResourceId { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        /// <summary>
        /// These DateTime members are non-nullable, so a key that is missing leaves
        /// DateTime.MinValue, while a JSON null cannot be converted to them.
        /// </summary>
        [DataMember(Name = "created_at")]
        public DateTime CreatedAt { get; set; }

        [DataMember(Name = "updated_at")]
        public DateTime UpdatedAt { get; set; }

        [DataMember(Name = "local_identifier")]
        public string LocalId { get; set; }

        [DataMember(Name = "local_created_at")]
        public DateTime LocalCreatedAt { get; set; }

        [DataMember(Name = "author")]
        public CommentAuthor Author { get; set; }

        /// <summary>
        /// Nested, so it is named CommentResponse.CommentAuthor; only id, avatar and name are
        /// mapped.
        /// </summary>
        [DataContract]
        public class CommentAuthor
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "avatar")]
            public string Avatar { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }
        }
    }
}
