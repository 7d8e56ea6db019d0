using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public static class ExceptionHandlerExtensions
    {
        /// <summary>
        /// The extension form of ExceptionHandler.WrapAndThrowApiExceptions; it always throws.
        /// </summary>
        public static void WrapAndThrowApiExceptions(this WunderApiException exception)
        {
            ExceptionHandler.WrapAndThrowApiExceptions(exception);
        }
    }
}
