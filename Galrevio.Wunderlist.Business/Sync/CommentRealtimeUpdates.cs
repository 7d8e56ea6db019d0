/*
 * Passes the realtime source, the comment catch-up and the scheduler to RealtimeUpdates, and
 * narrows which changesets count.
 */
using System.Reactive.Concurrency;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class CommentRealtimeUpdates : RealtimeUpdates, ICommentRealtimeUpdates
    {
        public CommentRealtimeUpdates(IRealtime realtime, CommentChangesetCatchUp changesetCatchUp, IScheduler scheduler)
            : base(realtime, changesetCatchUp, scheduler)
        {
        }

        /// <summary>
        /// Only comments on tasks are handled here.
        /// </summary>
        protected override bool IsRelevantChangeset(Changeset changeset)
        {
            // Both comparisons are ordinal and case-sensitive, so "message" or "Tasks" would not
            // match.
            return changeset.SubjectType == "Message" && changeset.ContainerType == "tasks";
        }
    }
}
