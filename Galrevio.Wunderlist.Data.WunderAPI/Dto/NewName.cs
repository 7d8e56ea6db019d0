/*
 * Request body that carries only the new name, under the key name.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class NewName
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
