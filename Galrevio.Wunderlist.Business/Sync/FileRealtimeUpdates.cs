/*
 * Narrows the base realtime updates to file attachments, using the file changeset catch-up source.
 */
using System.Reactive.Concurrency;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FileRealtimeUpdates : RealtimeUpdates, IFileRealtimeUpdates
    {
        public FileRealtimeUpdates(IRealtime realtime, FileChangesetCatchUp changesetCatchUp, IScheduler scheduler)
            : base(realtime, changesetCatchUp, scheduler)
        {
        }

        protected override bool IsRelevantChangeset(Changeset changeset)
        {
            // Both strings must match exactly, so an attachment changeset on any container other
            // than tasks is ignored.
            return changeset.SubjectType == "Attachment" && changeset.ContainerType == "tasks";
        }
    }
}
