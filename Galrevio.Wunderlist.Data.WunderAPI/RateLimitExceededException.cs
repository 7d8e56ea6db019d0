/*
 * Exception for a rate-limited response. It captures the hard and soft delays, the limit and the
 * remaining count as nullable ints taken from the headers named in RateLimitConstants.
 */
using System;
using System.Net.Http;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class RateLimitExceededException : HttpStatusCodeException
    {
        /// <summary>
        /// The message text is fixed. The status code comes from the response and is not checked
        /// against 429 here.
        /// </summary>
        public RateLimitExceededException(HttpResponseMessage response) : base(response.StatusCode, "This application has exceeded the rate limit for requests!")
        {
            var responseHeaders = response.Headers;

            this.DelayHard = responseHeaders.ExtractInt(RateLimitConstants.HeaderKeyDelayHard);
            this.DelaySoft = responseHeaders.ExtractInt(RateLimitConstants.HeaderKeyDelaySoft);
            this.Limit = responseHeaders.ExtractInt(RateLimitConstants.HeaderKeyLimit);
            this.Remaining = responseHeaders.ExtractInt(RateLimitConstants.HeaderKeyRemaining);
        }

        public Nullable<int> DelayHard { get; set; }
        public Nullable<int> DelaySoft { get; set; }
        public Nullable<int> Limit { get; set; }
        public Nullable<int> Remaining { get; set; }
    }
}
