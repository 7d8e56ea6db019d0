/*
 * List request body that adds a title; its constructor sets the inherited Type to List.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class List : Dto
    {
        public List()
        {
            Type = "List";
        }

        [DataMember(Name = "title")]
        public string Title { get; set; }
    }
}
