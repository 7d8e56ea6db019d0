/*
 * Decides whether local data predates a version that needs task data fetched again, and records
 * the running version as the data version. CreateMigrationRequest either returns a task fetch that
 * stamps the version when it completes, or stamps it at once and returns an empty request.
 */
using System;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.LocalStorage;
using System.Linq;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class DataMigration
    {
        private readonly IDataContext _dataContext;
        private readonly CurrentVersion _currentVersion;
        private readonly Version[] _updateDataAtVersions = {
			new Version(2, 1, 0)
		};

        public DataMigration(IDataContext dataContext, CurrentVersion currentVersion)
        {
            _dataContext = dataContext;
            _currentVersion = currentVersion;
        }

        public ISyncRequest CreateMigrationRequest()
        {
            if (UpgradeNeeded())
            {
                var fetchRequest = new FetchTaskUpdates();
                // The version is stamped only on completion, so a fetch that never completes
                // leaves the old version and the migration is requested again next time.
                fetchRequest.Completed += (sender, args) => UpdateDataVersion();

                return fetchRequest;
            }

            UpdateDataVersion();
            return new EmptyRequest();
        }

        private bool UpgradeNeeded()
        {
            var oldVersion = GetOldVersion();
            var newVersion = _currentVersion.Version;

            // True when a listed version lies above the old one and at or below the new one. For
            // example, stored 2.0.0 with running 2.1.3 includes 2.1.0, while stored 2.1.0 does
            // not.
            return _updateDataAtVersions.Any(v => v > oldVersion && v <= newVersion);
        }

        private void UpdateDataVersion()
        {
            _dataContext.Store.DataVersion = _currentVersion.Version.ToString();
        }

        private Version GetOldVersion()
        {
            // No stored version is treated as 2.0.0, so it still triggers the 2.1.0 step. A
            // malformed stored string makes Version.Parse throw.
            if (String.IsNullOrEmpty(_dataContext.Store.DataVersion))
            {
                return new Version(2, 0, 0);
            }

            return Version.Parse(_dataContext.Store.DataVersion);
        }
    }
}
