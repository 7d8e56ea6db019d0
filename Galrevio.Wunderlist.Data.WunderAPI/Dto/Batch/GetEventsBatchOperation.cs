/*
 * Builds a GET of "me/events" with a "locale" parameter, tagged GetEvents so that UpdateCreator
 * fills Update.Events with its result.
 */
using System.Globalization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetEventsBatchOperation : ParametrizedBatchOperation
    {
        public GetEventsBatchOperation()
            : base(BatchMethodType.GET, "me/events")
        {
            // The UI culture's two-letter ISO language, e.g. "de" for German.
            this.Parameters.Add("locale", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetEvents;
        }
    }
}
