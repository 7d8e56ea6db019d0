/*
 * Models the outcomes of Facebook login and disconnect as a small type hierarchy, so a caller gets
 * one FacebookConnectResponse and picks the case by its runtime type. Success types carry profile
 * fields, failure types carry the exception, and FacebookContext holds shared constants.
 */
using Facebook;
using System;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Facebook {
    public abstract class FacebookConnectResponse {
        /// <summary>
        /// Protected, so only subclasses can create a response; the base holds no data.
        /// </summary>
        protected FacebookConnectResponse() { }
    }

    public class FacebookLoginSuccess : FacebookConnectResponse {

        public FacebookLoginSuccess(string userName, string email) {
            Username = userName;
            Email = email;
        }

        public string Username { get; private set; }
        public string Email { get; private set; }
    }

    public class FacebookLoginFailed : FacebookConnectResponse {

        public FacebookLoginFailed(Exception ex) { Exception = ex; }

        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Derives from FacebookLoginFailed, so a check for that type also matches here; test this type
    /// first to reach the profile fields.
    /// </summary>
    public class FacebookLoginWithoutWunderlistUser : FacebookLoginFailed {
        public FacebookLoginWithoutWunderlistUser(Exception ex, string name, string email, string avatarUri) : base(ex) {
            Username = name;
            Email = email;
            AvatarUri = avatarUri;
        }

        public string Username { get; private set; }
        public string Email { get; private set; }
        public string AvatarUri { get; private set; }
    }

    public class FacebookDisconnectSuccess : FacebookConnectResponse { }

    public class FacebookDisconnectFailed : FacebookConnectResponse {

        public FacebookDisconnectFailed(Exception ex) { Exception = ex; }

        public Exception Exception { get; private set; }
    }

    public class FacebookContext {
        public const string AppId = "YOUR_FACEBOOK_APP_ID";
        /// <summary>
        /// Permission names are joined by commas in one string.
        /// </summary>
        public const string ExtendedPermissions = "email,read_stream,export_stream,read_friendlists";
    }
}
