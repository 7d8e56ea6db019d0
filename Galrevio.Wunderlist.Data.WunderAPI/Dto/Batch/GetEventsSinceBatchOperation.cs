/*
 * Builds the GET of "me/events" with "locale" and a "since" parameter, tagged GetEvents. The since
 * value is either an opaque string, such as a fingerprint that LastFetched kept from an earlier
 * Update, or a DateTime that UnixTime.ToSeconds turns into seconds.
 */
using System;
using System.Globalization;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetEventsSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetEventsSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/events")
        { 
            this.Parameters.Add("locale", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            // A null timestamp is still added, as a null entry.
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetEventsSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/events")
        { 
            this.Parameters.Add("locale", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetEvents;
        }
    }
}
