/*
 * Declares read-only access to a Facebook app ID and extended-permissions string.
 */
namespace Galrevio.Wunderlist.Business.Facebook
{
    public interface IFacebookContext
    {
        string AppId { get; }
        string ExtendedPermissions { get; }
    }
}
