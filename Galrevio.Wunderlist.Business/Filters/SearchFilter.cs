/*
 * Matches tasks against space-separated search words, sorted by list. The caller sets SearchText
 * before matching. A task matches if its title, note, any subtask title, assignee's name or any
 * attached file name passes ContainsAll for the whole word list. Fields are tried in that order
 * and the first hit ends the search. Creating and absorbing tasks do nothing.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;
    using Entities;
    using Galrevio.Wunderlist.Common;

    public class SearchFilter : TaskFilter
    {
        private readonly IFriendFinder _friends;
        private readonly Workspace _workspace;

        public SearchFilter(TaskPositioner positioner, IFriendFinder friends, IWorkspaceProvider workspace) : this(positioner, friends, workspace.Workspace)
        {
        }

        internal SearchFilter(TaskPositioner positioner, IFriendFinder friends, Workspace workspace) : base(new ByTaskListComparer(), positioner)
        {
            _friends = friends;
            _workspace = workspace;
        }

        public string SearchText { get; set; }

        public override bool AllowCreateTask
        {
            get
            {
                return false;
            }
        }

        public override void AbsorbTasks(IEnumerable<Task> tasks)
        {
        }

        public override bool Match(Task task)
        {
            // A null or empty search matches nothing, nor does a task the base filter rejects.
            if (string.IsNullOrEmpty(SearchText) || !base.Match(task))
            {
                return false;
            }


            // Splitting on single spaces means the tokens are checked together against one field
            // at a time. A word in the title and another in the note do not combine into a match.
            var tokens = SearchText.Split(' ');

            if (task.Title == null || !task.Title.ContainsAll(tokens, StringComparison.CurrentCultureIgnoreCase))
            {
                if (task.Note == null || !task.Note.ContainsAll(tokens, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!task.Subtasks.Any(sub => sub.Title != null && sub.Title.ContainsAll(tokens, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // The assignee's name comes from the friend finder's FindOrDefault. This
                        // step runs only when the task has an assignee.
                        if (string.IsNullOrEmpty(task.AssigneeID) || !_friends.FindOrDefault(task.AssigneeID).Name.ContainsAll(tokens, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The file lookup, the slowest step, runs only after every other field
                            // has failed.
                            return _workspace.FilesFor(task).Any(file => file.Name != null && file.Name.ContainsAll(tokens, StringComparison.CurrentCultureIgnoreCase));
                        }
                    }
                }
            }

            return true;
        }

    }
}
