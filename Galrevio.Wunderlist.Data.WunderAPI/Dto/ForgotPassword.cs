/*
 * Request body that carries only the email address, under the key email.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ForgotPassword
    {
        [DataMember(Name = "email")]
        public string Email { get; set; }
    }
}
