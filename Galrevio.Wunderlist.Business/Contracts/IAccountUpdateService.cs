/*
 * Defines account changes to e-mail and password, both confirmed with a password, and a local
 * password check.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IAccountUpdateService
    {
        Task UpdateEmail(string password, string newEmail);
        Task UpdatePassword(string oldPassword, string newPassword);
        bool IsValidPassword(string password);
    }
}
