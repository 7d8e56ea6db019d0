/*
 * Contract that answers whether an email address belongs to a tester.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IBetaClient
    {
        bool IsTester(string email);
    }
}
