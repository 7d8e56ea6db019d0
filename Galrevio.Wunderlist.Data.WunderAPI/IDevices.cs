/*
 * Declares an interface with no members; implementing it requires nothing.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IDevices
    {
    }
}
