/*
 * Represents a contact reached through one or more providers, each with an id and a type. Email
 * falls back to the id of the first Email-type provider when no email was set explicitly. The
 * Facebook and Wunderlist provider properties likewise return the first provider of their type, or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    [XmlInclude(typeof(FacebookFriend))]
    public class Friend : IFriend
    {
        #region Constructors

        [Obsolete("Only for deserializing")]
        public Friend()
        {
        }

        public Friend(string name, Provider provider) : this(name, new[] { provider })
        {
        }

        public Friend(string name, string id, Provider.ProviderType type) : this(name, new Provider(id, type))
        {
        }

        public Friend(string name, IEnumerable<Provider> providers)
        {
            Name = name;
            // Copies the providers into a new list; the argument must not be null.
            Providers = providers.ToList();
        }

        #endregion

        #region IFriend

        private string _email;

        public string Name { get; set; }
        
        public string Email
        {
            get
            {
                // An empty stored email counts as unset, so the provider fallback applies. If
                // there is no email provider, the result is an empty string, not null.
                if(string.IsNullOrEmpty(_email))
                {
                    var emailProvider = Providers.FirstOrDefault(x => x.Type == Provider.ProviderType.Email);
                    if(emailProvider != null)
                    {
                        return emailProvider.ID;
                    }
                    return string.Empty;
                }
                return _email;
            }
            set { _email = value; }
        }

        public string AvatarUri { get; set; }

        #endregion

        #region Providers

        /// <summary>
        /// Stays null after the deserialization constructor until it is assigned. Email and the
        /// provider lookups need it to be non-null.
        /// </summary>
        public List<Provider> Providers { get; set; }

        public Provider FacebookProvider
        {
            get { return Providers.FirstOrDefault(p => p.Type == Provider.ProviderType.Facebook); }
        }

        public Provider WunderlistProvider
        {
            get { return Providers.FirstOrDefault(p => p.Type == Provider.ProviderType.Wunderlist); }
        }

        #endregion
    }
}
