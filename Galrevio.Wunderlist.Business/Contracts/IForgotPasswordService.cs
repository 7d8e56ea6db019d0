/*
 * Defines requesting a password-reset e-mail for an address.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IForgotPasswordService
    {
        Task RequestForgotPasswordEmail(string email);
    }
}
