/*
 * Turns an error reply into an exception whose message is the localized text named by the body's
 * translation key, falling back to the generic unknown-error text.
 */
using System.Net.Http;
using Galrevio.Wunderlist.Common.Localization;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// An error reply of the API. The body {"error":{"translation_key":"api_error_..."}} names the
    /// text shown to the user.
    /// </summary>
    public class ApiErrorException : HttpStatusCodeException
    {
        public ApiErrorException(HttpResponseMessage response) : base(response.StatusCode)
        {
            // The body is read at once, blocking on the task, so it stays available after the
            // response is gone.
            Body = response.Content.ReadAsStringAsync().Result;
        }

        public string Body { get; private set; }

        public override string Message
        {
            get { return CreateLocalizedErrorMessage(); }
        }

        protected string CreateLocalizedErrorMessage()
        {
            string key = null;
            try
            {
                key = (string)JObject.Parse(Body).SelectToken("error.translation_key");
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }
            // A key missing from the body, or one with no resource, falls back to
            // api_error_unknown.
            return (key == null ? null : Translations.ResourceManager.GetString(key, Translations.Culture)) ?? Translations.api_error_unknown;
        }
    }
}
