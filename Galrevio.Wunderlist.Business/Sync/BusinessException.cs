using System;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// A failure to show to the user; the message is made when it is read, in the UI's language.
    /// </summary>
    public class BusinessException : Exception
    {
        private readonly Func<string> _lazyMessage;

        public BusinessException(Func<string> lazyMessage, Exception innerException) : base(null, innerException)
        {
            _lazyMessage = lazyMessage;
        }

        public override string Message
        {
            get { return _lazyMessage(); }
        }
    }
}
