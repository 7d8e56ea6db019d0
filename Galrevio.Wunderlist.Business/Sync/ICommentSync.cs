/*
 * Fetches comment overviews (optionally for one list), recent comments, or one task's comments.
 * Instances are disposable.
 */
using System;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface ICommentSync : IDisposable
    {
        Task FetchOverview(string listRemoteId = null);
        Task FetchRecent();
        Task FetchComments(Entities.Task task);
    }
}
