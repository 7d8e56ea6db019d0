/*
 * Turns the loaded lists and tasks tables into workspace objects. FillWorkspace walks the list
 * rows in position order: the inbox row maps onto the existing inbox, and every other row becomes
 * a new list added to the workspace. Each list then receives the tasks whose list id matches,
 * built through the task factory with title, completion, star, due date and note copied from the
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Migration
{
  public class Wunderlist1Converter
  {
    #region Privates

    private readonly Workspace _workspace;
    private readonly ITaskFactory _taskFactory;

    private const int SORT_INTERVAL = 10;

    #endregion

    #region Constructors / Destructors

    public Wunderlist1Converter(IWorkspaceProvider provider, ITaskFactory taskFactory)
      : this(provider.Workspace, taskFactory)
    { }
    internal Wunderlist1Converter(Workspace workspace, ITaskFactory taskFactory)
    {
      _workspace = workspace;
      _taskFactory = taskFactory;
    }

    #endregion

    #region Methods

    internal void FillWorkspace(DataSet data)
    {
      // Lists start at 10 and step by 10, so three non-inbox lists get 10, 20 and 30; the inbox
      // uses no step.
      double sortOrder = SORT_INTERVAL;
      foreach (DataRow listRow in data.Tables["lists"].Rows)
      {
        // assign list
        TaskList list;
        if ((long) listRow["inbox"] == 1)
        {
          list = _workspace.GetInbox();
        }
        else
        {
          list = CreateList(listRow);
          list.Position = sortOrder;
          sortOrder += SORT_INTERVAL;
          _workspace.AddTaskList(list);          
        }
        // retrieve tasks for list
        lock (list.Tasks.SyncRoot)
        {
          list.Tasks.AddRange(CreateTasks(data, (long) listRow["id"]));
        }
      }
    }
    private TaskList CreateList(DataRow listRow)
    {
      return new TaskList().ChangeTitle(CleanTitle((string) listRow["name"]));
    }
    private IEnumerable<Task> CreateTasks(DataSet data, long listId)
    {
      // Task positions restart at 0 for each list, giving 0, 10, 20.
      double sortOrder = 0;
      // retrieve tasks for list
      var tasks = data.Tables["tasks"].Select("list_id=" + listId);
      foreach (DataRow taskRow in tasks)
      {
        Task task = CreateTask(taskRow);
        task.Position = sortOrder;
        sortOrder += SORT_INTERVAL;
        yield return task;
      }
    }
    private Task CreateTask(DataRow taskRow)
    {
      Task task = _taskFactory.CreateLocalTask();
      task.ChangeTitle(CleanTitle((string) taskRow["name"]));
      DateTime? doneDate = ConvertDate((long) taskRow["done_date"]);
      // A stored done date completes the task at that time.
      if (doneDate != null)
      {
        task.Complete(doneDate.Value);
      }
      // Without a done date, a nonzero done flag still completes the task through the
      // parameterless call.
      if (!task.IsCompleted && (long) taskRow["done"] > 0)
      {
        task.Complete();
      }
      if ((long) taskRow["important"] > 0)
      {
        task.Star();
      }
      task.ChangeDueDate(ConvertDate((long) taskRow["date"]));
      task.ChangeNote((string) taskRow["note"]);
      return task;
    }
    private static string CleanTitle(string title)
    {
      // Undoes only three percent-escapes: %27, %3C and %3E.
      return title.Replace("%27", "'").Replace("%3C", "<").Replace("%3E", ">");
    }
    private static DateTime? ConvertDate(long timestamp)
    {
      // Zero means no date; any other value is Unix seconds, converted to local time.
      return timestamp != 0L ? UnixTime.FromSeconds(timestamp).ToLocalTime() : (DateTime?) null;
    }

    #endregion
  }
}
