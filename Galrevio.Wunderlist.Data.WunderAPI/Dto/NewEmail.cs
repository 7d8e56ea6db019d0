/*
 * Request body for changing the email; the password goes under the key auth.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class NewEmail
    {
        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "auth")]
        public string Password { get; set; }
    }
}
