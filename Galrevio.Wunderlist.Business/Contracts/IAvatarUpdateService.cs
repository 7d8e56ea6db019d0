/*
 * Defines uploading a new avatar from a given path.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IAvatarUpdateService
    {
        Task Update(string avatarPath);
    }
}
