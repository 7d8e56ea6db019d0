/*
 * Contract for batch sections exposing a settable fingerprint string.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public interface ISection
    {
        string Fingerprint { get; set; }
    }
}
