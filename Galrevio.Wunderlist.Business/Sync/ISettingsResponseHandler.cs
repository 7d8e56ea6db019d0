/*
 * Stores settings received from the server.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface ISettingsResponseHandler
    {
        void Store(Settings settings);
    }
}
