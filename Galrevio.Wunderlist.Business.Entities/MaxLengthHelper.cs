/*
 * Truncates a string to maxLength characters; for example "abcdef" with 4 gives "abcd", and null
 * passes through.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public class MaxLengthHelper
    {
        public static string Trim(string value, int maxLength)
        {
            if (value == null || value.Length <= maxLength)
            {
                return value;
            }

            return value.Substring(0, maxLength);
        }
    }
}
