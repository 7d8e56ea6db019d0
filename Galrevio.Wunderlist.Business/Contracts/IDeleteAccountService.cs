/*
 * Defines deleting the account after the password is confirmed.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IDeleteAccountService
    {
        Task DeleteAccountAsync(string password);
    }
}
