/*
 * Builds the service body for linking a Facebook account: the constructor fixes ProviderType to
 * facebook and fills the inherited provider id plus the username and OAuth access token.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class FacebookService : Service
    {
        public FacebookService(string username, string accessToken, string providerId)
        {
            ProviderType = "facebook";
            ProviderID = providerId;
            Username = username;
            AccessToken = accessToken;
        }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "oauth_access_token")]
        public string AccessToken { get; set; }
    }
}
