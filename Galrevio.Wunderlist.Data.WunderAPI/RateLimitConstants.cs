/*
 * Header names for the rate-limit delays, limit and remaining count read by
 * RateLimitExceededException, plus status 429, Too Many Requests.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public static class RateLimitConstants
    {
        public const string HeaderKeyDelayHard = "X-Ratelimit-Delay-Hard";
        public const string HeaderKeyDelaySoft = "X-Ratelimit-Delay-Soft";
        public const string HeaderKeyLimit = "X-Ratelimit-Limit";
        public const string HeaderKeyRemaining = "X-Ratelimit-Remaining";

        public static int HttpStatusCodeTooManyResponses = 429;
    }
}
