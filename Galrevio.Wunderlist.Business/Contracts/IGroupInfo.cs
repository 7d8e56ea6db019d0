/*
 * Describes a task group's caption and reorder rules, and lets the group absorb dropped tasks.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IGroupInfo
    {
        string Caption { get; }
        bool CaptionVisible { get; }
        bool AllowReorderTasks { get; }
        void AbsorbTasks(IEnumerable<Task> tasks);
    }
}
