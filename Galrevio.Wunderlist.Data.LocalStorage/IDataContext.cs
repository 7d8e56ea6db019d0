using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public interface IDataContext
    {
        /// <summary>
        /// In DataContext, loaded on first access.
        /// </summary>
        IStore Store { get; }

        Task SaveAsync();

        void Reset();

        string GetDataFolder();
    }
}
