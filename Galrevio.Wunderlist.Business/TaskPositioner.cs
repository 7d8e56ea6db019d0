using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    /// <summary>
    /// Places tasks within their list: new ones at the top, or at the bottom when the setting
    /// new_task_location says "bottom"; a starred one at the top.
    /// </summary>
    public class TaskPositioner
    {
        private readonly UserSettings _settings;

        public TaskPositioner(ISettingsProvider settings)
        {
            _settings = settings.UserSettings;
        }

        public void PositionNewTask(Task task)
        {
            if (_settings.NewTaskLocation == "bottom")
            {
                Positioner.MoveToBottom(task.TaskList.Tasks, task);
            }
            else
            {
                Positioner.MoveToTop(task.TaskList.Tasks, task);
            }
        }

        public void MoveOnStarred(Task task)
        {
            Positioner.MoveToTop(task.TaskList.Tasks, task);
        }
    }
}
