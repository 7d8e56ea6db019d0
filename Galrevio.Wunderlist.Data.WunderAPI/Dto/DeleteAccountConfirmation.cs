/*
 * Request body that carries only the account password, under the key password.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class DeleteAccountConfirmation
    {
        [DataMember(Name = "password")]
        public string Password { get; set; }
    }
}
