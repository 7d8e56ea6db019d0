/*
 * Holds a batch response as raw JObjects and converts them on demand into items that pair each
 * comment body with its HTTP status.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class MultiCommentResponse : List<JObject>
    {
        private List<CommentResponseItem> _items;

        public List<CommentResponseItem> Items
        {
            // Converts once and caches the result; JObjects added or removed after the first read
            // are not reflected.
            get { return _items ?? (_items = CreateItems(this)); }
        }

        private static List<CommentResponseItem> CreateItems(IEnumerable<JObject> array)
        {
            return array.Select(o => o.ToObject<CommentResponseItem>()).ToList();
        }

        [DataContract]
        public class CommentResponseItem
        {
            [DataMember(Name = "body")]
            public CommentResponse Message { get; set; }

            [DataMember(Name = "status")]
            public int Status { get; set; }

            public bool Created 
            {
                // True only for 201; a 200 status gives false.
                get { return Status == (int)HttpStatusCode.Created; }
            }
        }
    }
}
