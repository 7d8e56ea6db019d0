using System;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// The version of the running program: the version this assembly carries.
    /// </summary>
    public class CurrentVersion
    {
        public Version Version
        {
            get { return typeof(CurrentVersion).Assembly.GetName().Version; }
        }
    }
}
