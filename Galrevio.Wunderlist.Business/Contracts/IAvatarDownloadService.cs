/*
 * Defines fetching an avatar from a third-party address or from the Wunder API, returning a string
 * result.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IAvatarDownloadService
    {
        Task<string> DownloadFromThirdParty(string address);
        Task<string> DownloadFromWunderApi(string userid, string address, SupportedAvatarSize sizeInPixels);
    }

    /// <summary>
    /// Each value equals its pixel size, so casting gives the size directly; for example, Size128
    /// casts to 128.
    /// </summary>
    public enum SupportedAvatarSize
    {
        Size25 = 25,
        Size28 = 28,
        Size30 = 30,
        Size32 = 32,
        Size50 = 50,
        Size54 = 54,
        Size60 = 60,
        Size64 = 64,
        Size108 = 108,
        Size128 = 128,
        Size256 = 256,
        Size512 = 512
    }
}
