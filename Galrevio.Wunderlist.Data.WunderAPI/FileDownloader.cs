using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// IFileDownloader over System.Net.Http; it blocks, so callers run it off the UI thread. A
    /// download is saved as desiredFileName plus the extension of an image content type (".png"
    /// for image/png) and only once it is complete. Only the Wunderlist API gets the token, as a
    /// bearer token. Error statuses raise ApiErrorException, transport failures and timeouts
    /// TransportException and TimeoutException.
    /// </summary>
    public sealed class FileDownloader : IFileDownloader, IDisposable
    {
        private readonly HttpClient _client = new HttpClient();

        public string DownloadFromThirdParty(string address, string desiredFileName)
        {
            return Download(address, desiredFileName, null);
        }

        public string DownloadFromWunderApi(string address, string desiredFileName, string authToken)
        {
            return Download(address, desiredFileName, authToken);
        }

        /// <summary>
        /// The file named fileName (in folder, if relative), with or without an extension; null
        /// when there is none.
        /// </summary>
        public string FindExistingFile(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            if (File.Exists(path))
            {
                return path;
            }
            string directory = Path.GetDirectoryName(path);
            return Directory.Exists(directory) ? Directory.EnumerateFiles(directory, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        }

        private string Download(string address, string desiredFileName, string authToken)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, address);
            if (!string.IsNullOrEmpty(authToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
            }
            try
            {
                using (HttpResponseMessage response = _client.Send(request))
                {
                    response.EnsureSuccess();
                    MediaTypeHeaderValue type = response.Content.Headers.ContentType;
                    string path = desiredFileName + (type != null && type.MediaType.StartsWith("image/") ? "." + type.MediaType.Substring(6) : string.Empty);
                    using (var memory = new MemoryStream())
                    {
                        response.Content.ReadAsStream().CopyTo(memory);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        File.WriteAllBytes(path, memory.ToArray());
                    }
                    return path;
                }
            }
            catch (Exception ex)
            {
                CustomHttpClient.WrapAndThrowKnownExceptions(ex);
                throw;
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
