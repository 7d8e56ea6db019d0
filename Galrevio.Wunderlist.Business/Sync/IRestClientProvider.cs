/*
 * Hands out the API, file and chatter clients.
 */
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface IRestClientProvider
    {
        IClient WunderClient { get; }
        IFileClient FileClient { get; }
        IChatterClient ChatterClient { get; }
    }
}
