/*
 * Defines yes/no prompts for three kinds of data migration.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IAskForMigration
    {
        bool MigrateFromWunderlist1();
        bool MigrateOfflineDataLogin();
        bool MigrateOfflineDataSignup();
    }
}
