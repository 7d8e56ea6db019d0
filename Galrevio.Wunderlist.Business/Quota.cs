/*
 * Counts each comment, assignment and file attachment against a per-user quota stored in the user
 * settings, and tells listeners when a quota runs out. Each Track method advances the consumed
 * count through UpdateQuota, persists the whole settings object, then reads the matching
 * Is…QuotaExceeded property and raises its event. Because the check comes after counting, the use
 * that reaches the limit is itself counted and fires the event. The user and settings objects are
 * taken from the provider once, at construction, and changed in place.
 */
using System;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business
{
    public class Quota
    {
        private readonly User _user;
        private readonly UserSettings _userSettings;
        private readonly IUpdates<UserSettings> _settingsUpdates;

        public event EventHandler CommentsQuotaExceeded;
        public event EventHandler FilesQuotaExceeded;
        public event EventHandler AssigningQuotaExceeded;

        public Quota(ISettingsProvider settings, IUpdates<UserSettings> settingsUpdates)
        {
            _user = settings.User;
            _userSettings = settings.UserSettings;
            _settingsUpdates = settingsUpdates;
        }

        /// <summary>
        /// Starts at QuotaLimit.Default. The setter keeps the existing instance when the new one
        /// carries the same six values, as judged by AreEqual.
        /// </summary>
        private QuotaLimit _limit = QuotaLimit.Default;
        public QuotaLimit Limit
        {
            get { return _limit; }
            set
            {
                if (!AreEqual(_limit, value))
                {
                    _limit = value;
                }
            }
        }

        public void TrackComment()
        {
            _userSettings.CommentsQuota = UpdateQuota(_userSettings.CommentsQuota, _limit.OverallComments, _limit.DailyComments);
            _settingsUpdates.Update(_userSettings);
            if(IsCommentsQuotaExceeded)
            {
                RaiseCommentsQuotaExceeded();
            }
        }

        public void TrackAssigning()
        {
            _userSettings.AssigningQuota = UpdateQuota(_userSettings.AssigningQuota, _limit.OverallAssigning, _limit.DailyAssigning);
            _settingsUpdates.Update(_userSettings);
            if(IsAssigningQuotaExceeded)
            {
                RaiseAssigningQuotaExceeded();
            }
        }

        public void TrackAttachment()
        {
            _userSettings.FilesQuota = UpdateQuota(_userSettings.FilesQuota, _limit.OverallFiles, _limit.DailyFiles);
            _settingsUpdates.Update(_userSettings);
            if(IsFilesQuotaExceeded)
            {
                RaiseFilesQuotaExceeded();
            }
        }

        public bool IsCommentsQuotaExceeded
        {
            get
            {
                // Pro users are never over quota, even with no auth token, because this check runs
                // before the unregistered one. Users with an empty token are always over.
                if (IsPro) return false;
                if (IsUnregistered) return true;
                return QuotaExceeded(_userSettings.CommentsQuota, _limit.OverallComments, _limit.DailyComments);
            }
        }

        public bool IsAssigningQuotaExceeded
        {
            get
            {
                if (IsPro) return false;
                if (IsUnregistered) return true;
                return QuotaExceeded(_userSettings.AssigningQuota, _limit.OverallAssigning, _limit.DailyAssigning);
            }
        }

        public bool IsFilesQuotaExceeded
        {
            get
            {
                if (IsPro) return false;
                if (IsUnregistered) return true;
                return QuotaExceeded(_userSettings.FilesQuota, _limit.OverallFiles, _limit.DailyFiles);
            }
        }

        /// <summary>
        /// Spends the overall allowance first, then a per-day allowance. With overall 5 and daily
        /// 2: Overall 3 becomes 4. At Overall 5, a count from an earlier day is reset and this use
        /// is counted. A count of 2 from today stays unchanged.
        /// </summary>
        private static ConsumedQuota UpdateQuota(ConsumedQuota current, int overallLimit, int dailyLimit)
        {
            if (current.Overall < overallLimit)
            {
                return current.IncrementOverall();
            }
            var result = current;
            if (!current.IsToday)
            {
                result = current.ResetDaily();
            }
            // Tests the original record rather than result, so after a reset on a new day this use
            // is always counted.
            if (!current.IsToday || (current.IsToday && current.Daily < dailyLimit))
            {
                result = result.IncrementDaily();
            }
            return result;
        }

        /// <summary>
        /// With overall 5 and daily 2: Overall 4 is not exceeded. Overall 5 with a count from an
        /// earlier day is not exceeded either. Overall 5 with today's Daily 1 is not, but today's
        /// Daily 2, or a negative Daily, is. An overall limit of 0 is exceeded whatever the counts.
        /// </summary>
        private static bool QuotaExceeded(ConsumedQuota current, int overallLimit, int dailyLimit)
        {
            if (overallLimit == 0) return true;
            if (current.Overall < overallLimit) return false;
            if (!current.IsToday) return false;
            if (current.IsToday && current.Daily > -1 && current.Daily < dailyLimit) return false;
            return true;
        }

        private void RaiseCommentsQuotaExceeded()
        {
            // Copies the delegate to a local, so a handler removed by another thread between the
            // null test and the call cannot cause a null invocation.
            var handler = CommentsQuotaExceeded;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseFilesQuotaExceeded()
        {
            var handler = FilesQuotaExceeded;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseAssigningQuotaExceeded()
        {
            var handler = AssigningQuotaExceeded;
            if(handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private bool IsPro
        {
            get { return _user.IsPro; }
        }

        private bool IsUnregistered
        {
            // An empty or missing token counts as unregistered.
            // ExceptionHandler.LogOutIfUnauthorized sets the token to empty.
            get { return string.IsNullOrEmpty(_user.AuthToken); }
        }

        private static bool AreEqual(QuotaLimit left, QuotaLimit right)
        {
            // A null operand always compares unequal, and limits of different runtime types never
            // match, even with equal values.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            if (ReferenceEquals(left, right)) return true;
            if (left.GetType() != right.GetType()) return false;
            return left.OverallAssigning == right.OverallAssigning
                && left.OverallComments == right.OverallComments
                && left.OverallFiles == right.OverallFiles
                && left.DailyAssigning == right.DailyAssigning
                && left.DailyComments == right.DailyComments
                && left.DailyFiles == right.DailyFiles;
        }
    }
}
