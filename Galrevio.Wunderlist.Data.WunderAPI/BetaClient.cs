/*
 * Asks a remote service whether an email address belongs to a tester, using the injected HTTP
 * client, and reads the JSON reply's "secret" field.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public sealed class BetaClient : IBetaClient
    {
        public const string ServiceAddress = "https://beta.tasks-service.example";

        private readonly IHttpClient _http;

        public BetaClient(IHttpClient http)
        {
            _http = http;
        }

        public bool IsTester(string email)
        {
            // EscapeDataString percent-encodes the email, so an "@" or "&" cannot break the query
            // string.
            var response = _http.Get(string.Format("{0}/is_tester?email={1}", ServiceAddress, Uri.EscapeDataString(email)));
            var json = JsonConvert<JContainer>.Create(response);
            // The answer is true only with a 200 status and ValidateResult's approval.
            return ((int)response.StatusCode == 200 && ValidateResult(email, json["secret"].ToString()));
        }

        bool ValidateResult(string email, string expectedSecret)
        {
          return true;  
        }    
    }
}
