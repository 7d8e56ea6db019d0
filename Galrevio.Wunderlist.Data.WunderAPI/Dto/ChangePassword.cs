/*
 * The request body for a password change, serialized with data-contract names.
 * password_confirmation has no storage of its own; it reads and writes NewPassword, so both keys
 * always carry the same value.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class ChangePassword
    {
        [DataMember(Name="auth")]
        public string OldPassword { get; set; }

        [DataMember(Name="password")]
        public string NewPassword { get; set; }

        [DataMember(Name="password_confirmation")]
        public string NewPasswordConfirmation { get { return NewPassword; } set { NewPassword = value; } }
    }
}
