/*
 * Contract for downloading under a desired file name, from third-party or authenticated API
 * addresses, and for locating existing files.
 */
using System.Net.Http;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IFileDownloader
    {
        string DownloadFromThirdParty(string address, string desiredFileName);
        string DownloadFromWunderApi(string address, string desiredFileName, string authToken);
        string FindExistingFile(string folder, string fileName);
    }
}
