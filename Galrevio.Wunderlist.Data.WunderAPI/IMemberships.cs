/*
 * Declares another member-less interface; implementers need provide nothing.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IMemberships
    {
    }
}
