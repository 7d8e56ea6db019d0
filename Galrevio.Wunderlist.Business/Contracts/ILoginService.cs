/*
 * Defines e-mail and Facebook login, two ways to log out (wiping or keeping local data), and
 * trying Wunderlist.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ILoginService
    {
        Task<LoginResult> Login(string email, string password);
        Task<LoginResult> LoginWithFacebook(string authToken);
        void LogoutAndWipe();
        void LogoutAndKeepData();
        void TryWunderlist();
    }
}
