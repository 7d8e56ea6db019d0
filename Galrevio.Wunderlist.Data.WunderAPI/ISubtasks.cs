/*
 * Synchronous CRUD contract for subtasks. Listing and creating go through the parent task id;
 * read, update and delete use the subtask id.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface ISubtasks
    {
        SubtaskResponse[] GetSubTasks(string taskId);
        SubtaskResponse CreateSubTask(string taskId, Subtask subTask);

        SubtaskResponse ReadSubTask(string subTaskId);
        SubtaskResponse UpdateSubTask(string subTaskId, Subtask subTask);
        void DeleteSubTask(string subTaskId);
    }
}
