/*
 * Defines filling the workspace with initial content.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IPrepopulator
    {
        void PopulateWorkspace();
    }
}
