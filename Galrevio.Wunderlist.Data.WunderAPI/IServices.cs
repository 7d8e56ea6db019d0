/*
 * Synchronous CRUD contract for services. UpdateService has no id parameter, so the target is
 * identified only through the Service object.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IServices
    {
        ServiceResponse[] GetAllServices();

        ServiceResponse ReadService(string serviceId);
        ServiceResponse CreateService(Service service);
        ServiceResponse UpdateService(Service service);
        void DeleteService(string serviceId);
    }
}
