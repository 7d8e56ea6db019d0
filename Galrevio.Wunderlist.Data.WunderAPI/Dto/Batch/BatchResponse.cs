/*
 * Reply to a batch request, holding one result per operation, each with its HTTP status, an
 * untyped body and selected headers.
 */
using System.Net;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    [DataContract]
    public class BatchResponse
    {
        [DataMember(Name = ("results"))]
        public BatchResponseItem[] Results { get; set; }
    }

    [DataContract]
    public class BatchResponseItem
    {
        [DataMember(Name = ("status"))]
        public HttpStatusCode Status { get; set; }

        [DataMember(Name = ("body"))]
        public object Body { get; set; }

        [DataMember(Name = "headers")]
        public ItemHeaders Headers { get; set; }

        [DataContract]
        public class ItemHeaders
        {
            /// <summary>
            /// The server's X-6W-Timestamp header value is exposed under the name Fingerprint.
            /// </summary>
            [DataMember(Name = "X-6W-Timestamp")]
            public string Fingerprint { get; set; }
        }
    }
}
