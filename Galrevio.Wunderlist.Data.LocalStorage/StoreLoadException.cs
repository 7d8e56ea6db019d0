using System;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public class StoreLoadException : Exception
    {
        /// <summary>
        /// DataContext throws this once both the data file and its backup fail to load.
        /// </summary>
        public StoreLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
