/*
 * Exposes a write-only switch that turns the trigger on or off.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISyncTrigger
    {
        bool Active { set; }
    }
}
