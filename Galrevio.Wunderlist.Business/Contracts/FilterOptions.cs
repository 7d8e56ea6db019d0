/*
 * Names the ways a task view can be filtered, with None as the first (default) value.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public enum FilterOptions
    {
        None,
        All,
        Starred,
        Done,
        Due
    }
}
