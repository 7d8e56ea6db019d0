/*
 * Defines one string constant: an HTTP-style header name for client status.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public static class ClientStatusConstants
    {   
        public const string XClientStatus = "X-6W-Client-Status";
    }
}
