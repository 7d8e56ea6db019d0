/*
 * Upgrades a loaded store in place so that its inbox list becomes an Inbox instance holding the
 * old inbox's tasks.
 */
using System.Linq;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public class StoreMigration
    {
        public void Migrate(Store store)
        {
            this.UpgradeInbox(store);
        }


        private void UpgradeInbox(Store store)
        {
            // Only the first list flagged IsInbox is considered; if there is none, or it is
            // already an Inbox, the store is left unchanged.
            TaskList inbox = store.Workspace.TaskLists.FirstOrDefault(list => list.IsInbox);

            if (inbox == null || inbox is Inbox)
                return;

            // Captured before TaskListsAsArray is replaced, so the loop below can re-add the
            // remaining lists.
            var taskLists = store.Workspace.TaskLists;

            // The inbox becomes the sole first entry and its tasks move over; non-inbox lists
            // follow in their old order.
            var newInbox = new Inbox();
            // Works on a copy, so reassigning each task's list cannot disturb the enumeration of
            // inbox.Tasks.
            foreach (var task in inbox.Tasks.ToList())
            {
                task.TaskList = newInbox;
            }
            store.Workspace.TaskListsAsArray = new TaskList[] {newInbox};

            foreach (var list in taskLists)
            {
                if(!list.IsInbox)
                    store.Workspace.AddTaskList(list, null);
            }
        }
    }
}
