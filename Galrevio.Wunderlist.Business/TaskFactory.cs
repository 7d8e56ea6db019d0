using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
#pragma warning disable 618
    /// <summary>
    /// A local task journals its local id so it is created on the server; a remote one came from
    /// there.
    /// </summary>
    public class TaskFactory : ITaskFactory
    {
        public Task CreateLocalTask()
        {
            return new Task(true);
        }

        public Task CreateRemoteTask()
        {
            return new Task(false);
        }

        /// <summary>
        /// A new local task with the original's content, subtasks and reminders.
        /// </summary>
        public Task CreateCopy(Task original)
        {
            var copy = CreateLocalTask().ChangeTitle(original.Title).ChangeNote(original.Note);
            copy.ChangeDueDate(original.DueDate);
            if (original.Starred)
            {
                copy.Star();
            }
            foreach (var subtask in original.Subtasks)
            {
                copy.Subtasks.Add(CreateCopy(subtask));
            }
            foreach (var reminder in original.Reminders)
            {
                if (!reminder.IsDeleted)
                {
                    copy.Reminders.Add(reminder.CreateCopy());
                }
            }
            return copy;
        }
    }
#pragma warning restore 618
}
