/*
 * Placement relative to neighbours, given by the after and before strings; unlike Dto.Type, Type
 * here is serialized, and the constructor sets it to Position.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Position
    {
        public Position()
        {
            Type = "Position";
        }

        [DataMember(Name = "Type")]
        public string Type { get; set; }

        [DataMember(Name = "after")]
        public string After { get; set; }

        [DataMember(Name = "before")]
        public string Before { get; set; }
    }
}
