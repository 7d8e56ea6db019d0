using System;
using System.IO;
using Galrevio.Wunderlist.Data.LocalStorage;

namespace Galrevio.Wunderlist.Tests
{
    /// <summary>
    /// A data context over a fresh folder, as the program makes one.
    /// </summary>
    internal static class Given
    {
        public static string NewFolder()
        {
            return Path.Combine(Path.GetTempPath(), "wl-" + Guid.NewGuid().ToString("N"));
        }

        public static DataContext NewContext(string folder = null, IStoreSerializer serializer = null)
        {
            return new DataContext(serializer ?? new XmlStoreSerializer()) { DataFolder = folder ?? NewFolder() };
        }
    }
}
