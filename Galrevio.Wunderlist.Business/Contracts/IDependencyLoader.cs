/*
 * Defines two startup choices: load the dependencies or skip them.
 */
namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IDependencyLoader
    {
        void LoadDependencies();
        void SkipDependencies();
    }
}
