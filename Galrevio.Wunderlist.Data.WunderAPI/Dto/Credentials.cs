/*
 * Serialized bodies for login (email and password), sign-up (adds name and password confirmation)
 * and the OAuth access token that comes back.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Credentials
    {
        [DataMember(Name = ("email"))]
        public string Email { get; set; }

        [DataMember(Name = ("password"))]
        public string Password { get; set; }
    }

    [DataContract]
    public class Account : Credentials
    {
        [DataMember(Name = ("name"))]
        public string Name { get; set; }

        /// <summary>
        /// Reads and writes Password directly, so the two serialized fields always carry the same
        /// value; setting either one overwrites the other.
        /// </summary>
        [DataMember(Name = ("password_confirmation"))]
        public string PasswordConfirmation { get { return Password; } set { Password = value; } }
    }

    [DataContract]
    public class Auth
    {
        [DataMember(Name = ("oauth_access_token"))]
        public string Token { get; set; }
    }
}
