/*
 * Email and name of the account that a login produced.
 */
namespace Galrevio.Wunderlist.Business
{
    public class LoginResult
    {
        public string Email { get; set; }
        public string Name { get; set; }
    }
}
