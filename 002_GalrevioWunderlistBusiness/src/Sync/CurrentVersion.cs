using System;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// The version of the running program, by default the version this assembly carries.
    /// </summary>
    public class CurrentVersion
    {
        public CurrentVersion() : this(typeof(CurrentVersion).Assembly.GetName().Version)
        {
        }

        public CurrentVersion(Version version)
        {
            Version = version;
        }

        public Version Version { get; private set; }
    }
}
