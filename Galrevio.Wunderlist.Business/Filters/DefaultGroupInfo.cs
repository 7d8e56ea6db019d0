/*
 * Serves as the group used when no grouping applies. It has an empty, hidden caption and allows
 * reordering. Dropping a task onto it marks the task incomplete.
 */
namespace Galrevio.Wunderlist.Business.Filters
{
    using System.Collections.Generic;
    using Contracts;
    using Entities;

    public class DefaultGroupInfo : IGroupInfo
    {
        public DefaultGroupInfo()
        {
            Caption = string.Empty;
            CaptionVisible = false;
            AllowReorderTasks = true;
        }

        public string Caption
        {
            get;
            private set;
        }

        public bool CaptionVisible
        {
            get;
            private set;
        }

        public bool AllowReorderTasks
        {
            get;
            private set;
        }

        public void AbsorbTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                // Calling Incomplete undoes completion, for instance on a task dragged in from a
                // done view.
                task.Incomplete();
            }
        }
    }
}
