/*
 * A parameterless GET of "me/services", tagged GetServices so that UpdateCreator files its result
 * under Update.Services.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetServicesBatchOperation : BatchOperation
    {
        public GetServicesBatchOperation()
            : base(BatchMethodType.GET, "me/services")
        { }

        public override OperationType GetOperationType()
        {
            return OperationType.GetServices;
        }
    }
}
