namespace Galrevio.Wunderlist.Business.Entities
{
    /// <summary>
    /// Window placement kept with the store for the UI.
    /// </summary>
    public class WindowLocations
    {
    }
}
