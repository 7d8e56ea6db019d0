/*
 * Synchronous CRUD contract for tasks, all or per list. Task here is not
 * System.Threading.Tasks.Task, which this file does not import.
 */
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public interface ITasks
    {
        TaskResponse[] GetTasks();
        TaskResponse[] GetTasks(string listId);

        TaskResponse CreateTask(string listId, Task task);

        TaskResponse ReadTask(string taskId);
        TaskResponse UpdateTask(string taskId, Task task);
        void DeleteTask(string taskId);
    }
}
