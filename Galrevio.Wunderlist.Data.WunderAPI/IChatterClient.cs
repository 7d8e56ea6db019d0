/*
 * Async contract for task comments. It covers sending one or several comments, paging a task's
 * comments before a given id, and reading recent comments. It also reads changesets from a last
 * id, gives an overview optionally for one list, and marks a task as read.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface IChatterClient
    {
        Task<CommentResponse> SendCommentAsync(string taskId, CommentRequest comment);
        Task<MultiCommentResponse> SendCommentsAsync(string taskId, MultiCommentRequest comments);
        Task<CommentResponse[]> GetCommentsAsync(string taskId, string beforeid = "");
        Task<CommentResponse[]> GetRecentCommentsAsync();
        Task<ChangesetResponse[]> GetChangesetsAsync(string lastId);
        Task<CommentsOverviewResponse> GetOverviewAsync(string listId = null);
        Task MarkAsRead(string taskId);
    }
}
