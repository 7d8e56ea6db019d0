/*
 * Login contract, either by email and password or by an existing auth token.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface ISessions
    {
        LoginResponse Login(string email, string password);
        LoginResponse Login(string authToken);
    }
}
