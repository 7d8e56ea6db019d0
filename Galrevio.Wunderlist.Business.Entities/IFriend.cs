/*
 * A contact's display name, email, avatar address, and the provider ids it is known by.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Business.Entities
{
    public interface IFriend
    {
        string Name { get; }
        string Email { get; }
        string AvatarUri { get; }
        List<Provider> Providers { get; }
    }
}
