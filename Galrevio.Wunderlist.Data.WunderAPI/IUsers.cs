/*
 * Account contract covering signup, reading the user, and changing the name, email or password.
 * Changing email or password requires a password. It also covers requesting a password reset,
 * deleting the account, newsletter subscription, and an async quota fetch that returns QuotaLimit.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IUsers
    {
        UserResponse Signup(Account account);

        UserResponse GetUser();
        UserResponse UpdateName(string newName);
        UserResponse UpdateEmail(string newEmail, string password);
        UserResponse UpdatePassword(string oldPassword, string newPassword);

        void ForgotPassword(string email);

        void DeleteAccount(string password);
        
        void SubscribeNewsletter();
        bool HasNewsletterSubscription();

        Task<QuotaLimit> FetchQuotaAsync();
    }
}
