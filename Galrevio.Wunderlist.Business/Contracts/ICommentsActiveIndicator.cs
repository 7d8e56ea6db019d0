/*
 * Tracks which entity task has comments active and raises an event carrying that task.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ICommentsActiveIndicator
    {
        event EventHandler<Task> CommentsActivated;
        bool CommentsActiveFor(Task task);
    }
}
