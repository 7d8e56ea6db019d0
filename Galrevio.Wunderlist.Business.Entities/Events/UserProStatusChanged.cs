/*
 * Event payload that carries, read-only, whether the user now has pro status.
 */
namespace Galrevio.Wunderlist.Business.Entities.Events
{
    public class UserProStatusChanged
    {
        public UserProStatusChanged(bool isPro)
        {
            IsPro = isPro;
        }

        public bool IsPro { get; private set; }
    }
}
