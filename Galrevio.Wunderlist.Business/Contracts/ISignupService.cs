/*
 * Defines account signup and a local password check.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISignupService
    {
        Task Signup(string username, string email, string password, bool facebookConnected);
        bool IsValidPassword(string password);
    }
}
