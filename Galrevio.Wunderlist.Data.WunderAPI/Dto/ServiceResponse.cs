/*
 * Linked account as returned by the service, standalone rather than derived from Dto, with its id,
 * provider type and id, username and OAuth access token under the same keys FacebookService sends.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ServiceResponse
    {
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "provider_type")]
        public string ProviderType { get; set; }

        [DataMember(Name = "provider_id")]
        public string ProviderID { get; set; }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "oauth_access_token")]
        public string AccessToken { get; set; }
    }
}
