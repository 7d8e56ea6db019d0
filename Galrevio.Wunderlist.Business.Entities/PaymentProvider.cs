/*
 * Stores and payment services through which a subscription can be paid.
 */
namespace Galrevio.Wunderlist.Business.Entities
{
    public enum PaymentProvider
    {
        Unknown,
        iOSAppStore,
        MacAppStore,
        GooglePlay,
        Adyen,
        Telekom,
    }
}
