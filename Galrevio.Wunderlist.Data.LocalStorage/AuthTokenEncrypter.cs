/*
 * Copies a user's auth token between its plain and encrypted properties using the injected
 * IDataProtection; callers protect before serializing and unprotect after loading.
 */
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public class AuthTokenEncrypter
    {
        private readonly IDataProtection _dataProtection;

        public AuthTokenEncrypter(IDataProtection dataProtection)
        {
            _dataProtection = dataProtection;
        }

        public void ProtectAuthToken(User user)
        {            
            user.AuthTokenEncrypted = _dataProtection.Protect(user.AuthToken);
        }

        public void UnprotectAuthToken(User user)
        {
            // Overwrites AuthToken with the decrypted copy.
            user.AuthToken = _dataProtection.Unprotect(user.AuthTokenEncrypted);
        }
    }
}
