/*
 * Hands out the REST clients for the main, file and chatter servers. All three share one
 * IHttpClient, whose auth token is copied from the user settings at construction. Each client is
 * built on first access, with its server address read from the environment, and is reused after
 * that.
 */
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class RestClientProvider : IRestClientProvider
    {
        private readonly IWunderEnvironment _environment;
        private readonly IHttpClient _httpClient;
        private readonly BetaClient _betaClient;
        private Client _wunderClient;
        private FileClient _fileClient;
        private ChatterClient _chatterClient;

        public RestClientProvider(ISettingsProvider settings, IWunderEnvironment environment, IHttpClient httpClient, BetaClient betaClient)
        {
            _environment = environment;
            _httpClient = httpClient;
            _betaClient = betaClient;
            // Set before any client exists, so every client built later goes through this same
            // authenticated http client.
            _httpClient.AuthToken = settings.User.AuthToken;
        }

        public IClient WunderClient
        {
            // Only the main client also receives the beta client, and the server address is read
            // just once, when the client is first built.
            get { return _wunderClient ?? (_wunderClient = new Client(_httpClient, _betaClient) { Server = _environment.WunderServer }); }
        }

        public IFileClient FileClient
        {
            get { return _fileClient ?? (_fileClient = new FileClient(_httpClient) { Server = _environment.FileServer }); }
        }

        public IChatterClient ChatterClient
        {
            get { return _chatterClient ?? (_chatterClient = new ChatterClient(_httpClient) { Server = _environment.ChatterServer }); }
        }
    }
}
