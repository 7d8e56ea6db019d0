/*
 * Returns the entity tasks that a given filter selects.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface IFilterService
    {
        IEnumerable<Task> GetTasks(ITaskFilter filter);
    }
}
