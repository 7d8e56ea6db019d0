/*
 * Names the storage formats that store serialization can be given.
 */
namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public enum Format
    {
        BINARY,
        XML_DOCUMENT,
        XML_COMPRESSED,
    }
}
