namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public interface IStoreSerializer
    {
        /// <summary>
        /// DataContext skips migration for a null result.
        /// </summary>
        Store Load(string path);

        void Save(Store store, string path);
    }
}
