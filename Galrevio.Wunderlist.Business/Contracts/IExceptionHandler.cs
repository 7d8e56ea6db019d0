/*
 * Takes an exception and reacts by logging out or updating network status.
 */
using System;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IExceptionHandler
    {
        void LogOutIfUnauthorized(Exception ex);
        void UpdateNetworkStatus(Exception ex);
    }
}
