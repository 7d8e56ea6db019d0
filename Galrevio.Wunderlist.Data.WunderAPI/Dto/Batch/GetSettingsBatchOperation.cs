/*
 * A GET of "me/settings" tagged GetSettings, so UpdateCreator reads its body as one Settings
 * object.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetSettingsBatchOperation : BatchOperation
    {
        public GetSettingsBatchOperation()
            : base(BatchMethodType.GET, "me/settings")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetSettings;
        }
    }
}
