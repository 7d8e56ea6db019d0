/*
 * Enumerates nine fetch operations, each named Get followed by a resource kind.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public enum OperationType
    {
        GetLists,
        GetTasks,
        GetShares,
        GetFriends,
        GetServices,
        GetReminders,
        GetEvents,
        GetUser,
        GetSettings
    }
}
