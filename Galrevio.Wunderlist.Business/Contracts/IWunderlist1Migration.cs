/*
 * Checks for old offline data and migrates it.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IWunderlist1Migration
    {
        void MigrateData();
        bool HasOfflineData();
    }
}
