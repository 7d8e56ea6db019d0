/*
 * Describes the running platform, system and system version; TrackingClient passes it to
 * CustomHttpClient.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface ISystemInfo
    {
        string Platform { get; }
        string System { get; }
        string SystemVersion { get; }
    }
}
