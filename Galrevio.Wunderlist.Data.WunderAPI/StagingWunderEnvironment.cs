/*
 * Staging environment that adds nothing to WunderEnvironment; all its values come from setters.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class StagingWunderEnvironment : WunderEnvironment
    {
    }
}
