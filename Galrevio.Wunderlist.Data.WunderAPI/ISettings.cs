/*
 * Contract for reading and writing the Settings object as a whole.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface ISettings
    {
        Settings GetSettings();

        void UpdateSettings(Settings settings);
    }
}
