using System;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// The server refused the user's token or rights.
    /// </summary>
    public class UnauthorizedException : BusinessException
    {
        public UnauthorizedException(Func<string> lazyMessage, Exception innerException) : base(lazyMessage, innerException)
        {
        }
    }
}
