/*
 * Request bodies for posting comments. CommentRequest carries the text, a local id and a local
 * creation time, and MultiCommentRequest wraps several of them under "messages". The parameterless
 * constructors carry Obsolete, so code that calls them directly gets a warning.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class CommentRequest
    {
        [DataMember(Name = "text")]
        public string Message { get; set; }

        [DataMember(Name = "local_identifier")]
        public string LocalId { get; set; }

        [DataMember(Name = "local_created_at")]
        public DateTime LocalCreatedAt { get; set; }

        [Obsolete("Only for deserialization!")]
        public CommentRequest()
        { }

        public CommentRequest(string message, string localId, DateTime localCreatedAt)
        { 
            this.Message = message;
            this.LocalId = localId;
            // Stored in UTC. A Local or Unspecified value is shifted, so 10:00 at UTC+2 becomes
            // 08:00, while a Utc-kind value stays as it is.
            this.LocalCreatedAt = localCreatedAt.ToUniversalTime();
        }
    }

    [DataContract]
    public class MultiCommentRequest
    {
        [DataMember(Name = "messages")]
        public List<CommentRequest> Messages { get; set; }

        [Obsolete("Only for deserialization!")]
        public MultiCommentRequest()
        { }

        public MultiCommentRequest(IEnumerable<CommentRequest> commentRequests)
        {
            // Copies the sequence into a new list, so later changes to the source do not reach the
            // request; a null argument throws ArgumentNullException.
            this.Messages = new List<CommentRequest>(commentRequests);
        }
    }
}
