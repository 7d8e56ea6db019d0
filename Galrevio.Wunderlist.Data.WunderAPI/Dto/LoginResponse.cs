/*
 * User response that also carries the user's Settings dictionary, read from the key Settings.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class LoginResponse : UserResponse
    {
        [DataMember(Name = "Settings")]
        public Settings Settings { get; set; }
    }
}
