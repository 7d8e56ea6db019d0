/*
 * The data-contract shape of a change record: an id, a verb, the subject and the container each
 * given as an id plus a type, and a free-form data payload.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ChangesetResponse
    {
        [DataMember(Name="id")]
        public string Id { get; set; }
        
        [DataMember(Name="verb")]
        public string Verb { get; set; }
        
        [DataMember(Name="subject_id")]
        public string SubjectId { get; set; }
        
        [DataMember(Name="subject_type")]
        public string SubjectType { get; set; }
        
        [DataMember(Name="container_id")]
        public string ContainerId { get; set; }
        
        [DataMember(Name="container_type")]
        public string ContainerType { get; set; }
        
        /// <summary>
        /// Declared as object, so Json.NET fills it with whatever token the JSON held, such as a
        /// JObject or a primitive, and callers have to inspect it themselves.
        /// </summary>
        [DataMember(Name="data")]
        public object Data { get; set; }
    }
}
