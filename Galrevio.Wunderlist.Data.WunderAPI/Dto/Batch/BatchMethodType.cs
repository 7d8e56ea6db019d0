/*
 * Names the four HTTP verbs a batch operation can use.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public enum BatchMethodType
    {
        GET,
        PUT,
        POST,
        DELETE
    }
}
