/*
 * Extension methods that swap line breaks between LF and CRLF; both return an empty string for
 * null or empty input.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    public static class LineBreakConversion
    {
        public static string ToUnixLineBreaks(this string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;

            return value.Replace("\r\n", "\n");
        }

        public static string ToWindowsLineBreaks(this string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;

            // Normalizing first stops CRLF from doubling: "a\rb\r\nc" becomes "a\nb\nc" and then
            // "a\r\nb\r\nc".
            return value.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
        }
    }
}
