/*
 * Creates Friend objects tied to Facebook, either by building a Facebook-typed Provider from an id
 * or by taking any given provider.
 */
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class FacebookFriend : Friend
    {
        [System.Obsolete("Only for deserializing")]
        public FacebookFriend() { }
        public FacebookFriend(string name, string id) : base(name, new Provider(id, Provider.ProviderType.Facebook)) { }
        public FacebookFriend(string name, Provider provider) : base(name, provider) { }
    }
}
