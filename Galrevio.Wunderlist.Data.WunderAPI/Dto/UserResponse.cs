/*
 * User record returned by the service, with identity, token, confirmation and terms fields and the
 * user's Product; it also decides whether the avatar is the default image.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class UserResponse : DtoResponse
    {
        private const string DefaultAvatar = "/images/default_avatar.png";
        
        public static bool IsDefaultAvatar(string avatar)
        {
            // Null or empty counts as the default; otherwise this is a case-insensitive suffix
            // match, so ".../IMAGES/Default_Avatar.png" is the default too.
            return string.IsNullOrEmpty(avatar) || avatar.EndsWith(DefaultAvatar, StringComparison.OrdinalIgnoreCase);
        }

        [DataMember(Name = "avatar")]
        public string Avatar { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "token")]
        public string Token { get; set; }

        /// <summary>
        /// Plain bool, so an absent key reads as false.
        /// </summary>
        [DataMember(Name = "email_confirmed")]
        public bool EmailConfirmed { get; set; }

        [DataMember(Name = "terms_accepted_at")]
        public DateTime? TermsAcceptedAt { get; set; }

        [DataMember(Name = "product")]
        public Product Product { get; set; }

        [DataMember(Name = "channel")]
        public string Channel { get; set; }

        public bool HasDefaultAvatar()
        {
            // Instance form of IsDefaultAvatar, applied to this user's Avatar.
            return IsDefaultAvatar(Avatar);
        }
    }
}
