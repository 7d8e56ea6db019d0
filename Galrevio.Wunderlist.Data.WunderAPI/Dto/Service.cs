/*
 * Base for linked-account bodies that adds the provider type and provider id; FacebookService
 * fills both.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Service : Dto
    {
        [DataMember(Name = "provider_type")]
        public string ProviderType { get; set; }

        [DataMember(Name = "provider_id")]
        public string ProviderID { get; set; }
    }
}
