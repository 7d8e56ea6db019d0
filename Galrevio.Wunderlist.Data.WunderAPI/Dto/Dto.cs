/*
 * Abstract base for request bodies and, through DtoResponse, for responses; subclasses inherit the
 * local, remote and user identifiers and set the ignored Type in their constructors.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public abstract class Dto
    {
        [IgnoreDataMember]
        protected string Type { get; set; }

        [DataMember(Name = "local_identifier")]
        public string LocalIdentifier { get; set; }
        
        [DataMember(Name = "id")]
        public string RemoteID { get; set; }

        [DataMember(Name = "user_id")]
        public string UserID { get; set; }
    }
}
