/*
 * Response checks for the API clients: content type, rate-limit headers, a client status header
 * and the status code. Each check either returns quietly, throws, or calls back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// Checks shared by the clients on every reply.
    /// </summary>
    public static class ClientExtensions
    {
        private const string JsonMimeType = "application/json";

        /// <summary>
        /// A reply with a body must be JSON; the status is checked later by the caller.
        /// </summary>
        public static void EnsureValidResponse(this HttpResponseMessage response)
        {
            // An empty body, or one with no content type, skips the check. A missing
            // Content-Length gives null, which is not 0, so the type is still checked then.
            if (response.Content.Headers.ContentLength == 0 || response.Content.Headers.ContentType == null)
            {
                return;
            }
            string mimeType = response.Content.Headers.ContentType.MediaType;
            if (mimeType != JsonMimeType)
            {
                // MediaType leaves out parameters such as charset, so application/json;
                // charset=utf-8 passes, but the match is case-sensitive.
                throw new MimeTypeException(response.StatusCode, mimeType, JsonMimeType);
            }
        }

        public static void CheckRateLimit(this HttpResponseMessage response, Action<RateLimit> onRateLimit)
        {
            int? hard = response.Headers.ExtractInt(RateLimitConstants.HeaderKeyDelayHard);
            int? soft = response.Headers.ExtractInt(RateLimitConstants.HeaderKeyDelaySoft);
            // The callback runs if either delay header holds an integer; the other one may be
            // null.
            if (hard.HasValue || soft.HasValue)
            {
                onRateLimit(new RateLimit(hard, soft));
            }
        }

        public static void CheckClientStatus(this HttpResponseMessage response, Action<string> onClientStatus)
        {
            IEnumerable<string> values;
            if (response.Headers.TryGetValues(ClientStatusConstants.XClientStatus, out values))
            {
                // Only the header's first value is passed on.
                onClientStatus(values.First());
            }
        }

        public static void EnsureSuccess(this HttpResponseMessage response)
        {
            // Too many requests is tested before the success range, so it gets its own exception
            // type.
            if ((int)response.StatusCode == RateLimitConstants.HttpStatusCodeTooManyResponses)
            {
                throw new RateLimitExceededException(response);
            }
            if (!response.StatusCode.Success())
            {
                throw new ApiErrorException(response);
            }
        }

        public static void EnsureSuccess(this HttpStatusCode status)
        {
            if (!status.Success())
            {
                throw new HttpStatusCodeException(status);
            }
        }

        public static int? ExtractInt(this HttpResponseHeaders headers, string key)
        {
            IEnumerable<string> values;
            int value;
            // A missing header, or a first value that is not an integer, yields null.
            if (headers.TryGetValues(key, out values) && int.TryParse(values.First(), out value))
            {
                return value;
            }
            return null;
        }

        public static bool Success(this HttpStatusCode status)
        {
            // Any 2xx status counts: 204 passes, 304 does not.
            return (int)status >= 200 && (int)status < 300;
        }
    }
}
