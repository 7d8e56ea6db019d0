/*
 * Each method takes a sequence of tasks and returns nothing.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ITaskSorter
    {
        void SortAlphabetically(IEnumerable<Task> tasks);
        void SortByDueDate(IEnumerable<Task> tasks);
        void SortByAssignee(IEnumerable<Task> tasks);
    }
}
