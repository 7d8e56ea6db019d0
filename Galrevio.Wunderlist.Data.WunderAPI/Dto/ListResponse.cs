/*
 * List as returned by the service, with the shared timestamps, a title, an owner id and a nullable
 * position; the constructor sets Type to List.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ListResponse : DtoResponse
    {
        public ListResponse()
        {
            Type = "List";
        }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "position")]
        public double? Position { get; set; }

        [DataMember(Name = "owner_id")]
        public string OwnerId { get; set; }
    }
}
