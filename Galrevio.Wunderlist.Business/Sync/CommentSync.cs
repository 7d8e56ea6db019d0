/*
 * Keeps task comments in step between the local workspace and the chat API, with the response
 * handler writing server results into local data. The constructor subscribes to comment-created
 * and read-state events, to sync progress steps and to a realtime changeset stream. Sync steps
 * drive the bulk work: Initial fetches the inbox overview, InitialFull fetches the full overview
 * and recent comments, and FetchUpdates checks the realtime connection, uploads unsynced comments
 * and read states, then refetches the overview. Outgoing comments move to SendingNow and then to
 * Synced or SyncedButFailed. WunderApiException failures are logged or swallowed everywhere except
 * the thread fetch, which rethrows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Common;
using Task = Galrevio.Wunderlist.Business.Entities.Task;
using Galrevio.Wunderlist.Business.Contracts;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class CommentSync : ICommentSync, IDisposable
    {
        /// <summary>
        /// Holds every subscription made in the constructor so that Dispose can end them; otherwise
        /// events would keep calling into a disposed instance.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly ICommentRealtimeUpdates _realtimeUpdates;
        private readonly CommentResponseHandler _responseHandler;
        private readonly IUnsyncedItemsView _unsyncedItemsView;

        private readonly IChatterClient _chatter;
        private readonly Workspace _workspace;
        private readonly SyncSettings _syncSettings;
        private readonly User _user;

        public CommentSync(ICommentRealtimeUpdates realtimeUpdates, IRestClientProvider provider, IWorkspaceProvider workspace, ISettingsProvider settings, SyncProgress syncProgress, CommentResponseHandler responseHandler, IUnsyncedItemsView unsyncedItemsView)
        {
            _realtimeUpdates = realtimeUpdates;
            _responseHandler = responseHandler;
            _unsyncedItemsView = unsyncedItemsView;
            _chatter = provider.ChatterClient;
            _workspace = workspace.Workspace;
            _syncSettings = settings.SyncSettings;
            _user = settings.User;

            // Subscriptions start inside the constructor, so events raised before this object
            // exists are never seen.
            _subscriptions.Add(Events.Current.OfType<CommentCreated>().Subscribe(OnCommentCreated));
            // Only events whose task still has an upload pending trigger a push, so an event
            // raised after the flag is cleared sends nothing.
            _subscriptions.Add(Events.Current.OfType<TaskCommentsChanged>().Where(e => e.Task.CommentReadStatusNeedsUpload).Subscribe(OnMarkAsRead));
            _subscriptions.Add(syncProgress.SyncSteps.Subscribe(OnSyncStepFinished));
            _subscriptions.Add(realtimeUpdates.Subscribe(OnRealtimeUpdate));
        }

        /// <summary>
        /// fetches the /comments/overview resource
        /// </summary>
        /// <param name="listRemoteId">optional remote id of the list to filter by</param>
        public async System.Threading.Tasks.Task FetchOverview(string listRemoteId = null)
        {
            // Unregistered users make no remote calls, and the returned task completes having done
            // nothing.
            if (_user.Unregistered)
            {
                return;
            }

            try // offline first
            {
                // data will be added into the db:
                var response = await _chatter.GetOverviewAsync(listRemoteId);
                _responseHandler.HandleOverviewResponse(response.Overview);
                // The change id is stored only while none is set, so the first successful overview
                // seeds it and later overviews never overwrite it.
                if (string.IsNullOrEmpty(_syncSettings.LastCommentsChangeset))
                {
                    _syncSettings.LastCommentsChangeset = response.LastChangeId;
                }
            }
            catch (WunderApiException e)
            {
                // The error is logged and swallowed, so callers see a completed task either way.
                Log.Error(e);
            }
        }

        /// <summary>
        /// fetches the latest comments for the last commented tasks (resource /comments/recent)
        /// </summary>
        public async System.Threading.Tasks.Task FetchRecent()
        {
            if (_user.Unregistered)
            {
                return;
            }

            try // offline first
            {
                // data will be added into the db:
                var response = await _chatter.GetRecentCommentsAsync();
                _responseHandler.HandleResponses(response);
            }
            catch (WunderApiException e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// fetch full comment thread for a given task with remote id (initially loads the latest comment)
        /// </summary>
        /// <param name="task">with remote id</param>
        public async System.Threading.Tasks.Task FetchComments(Task task)
        {
            if (_user.Unregistered)
            {
                return;
            }

            var firstComment = GetFirstComment(task);
            // If no local comment has a remote id, an empty string is passed as the before-cursor.
            await FetchComments(task, firstComment != null ? firstComment.RemoteID : string.Empty);
        }

        /// <summary>
        /// pushes all the local read state changes
        /// </summary>
        private void PushReadStates()
        {
            // Each flagged task gets its own fire-and-forget push, and none of them is awaited
            // here.
            IEnumerable<Task> tasks = _workspace.TasksWhere(t => t.CommentReadStatusNeedsUpload);
            tasks.ForEach(PushReadStatus);
        }

        /// <summary>
        /// marks the given task as read remotely (using fire &amp; forget)
        /// </summary>
        /// <param name="task">that is read. will trigger an error if it has no comments</param>
        private async void PushReadStatus(Task task)
        {
            try // offline first
            {
                // The flag is cleared only after MarkAsRead succeeds, so a failed push leaves it
                // set and the next FetchUpdates step tries again through PushReadStates.
                await _chatter.MarkAsRead(task.RemoteID);
                task.CommentReadStatusNeedsUpload = false;
            }
            catch (WunderApiException e)
            {
                Log.Error(e);
            }
        }
        internal Comment GetFirstComment(Task task)
        {
            // Local comments without a remote id are skipped, and remote ids are compared as
            // strings, not as numbers.
            return _workspace.CommentsFor(task).Where(c => c.RemoteID != null).OrderBy(c => c.RemoteID).FirstOrDefault();
        }

        /// <summary>
        /// fetch all or n comments in the past (defined by beforeId) for a given task
        /// periodically called on init, or by the "older comments" link
        /// ATTN: id must be last-first order
        /// </summary>
        private async System.Threading.Tasks.Task FetchComments(Task task, string beforeId)
        {
            // A task without a remote id returns at once, with no request, and CommentsLoaded
            // stays unchanged.
            if (string.IsNullOrEmpty(task.RemoteID)) // we need the remote ID
                return;

            try // offline first
            {
                var comments = await _chatter.GetCommentsAsync(task.RemoteID, beforeId);
                _responseHandler.HandleResponses(comments);
                // A page shorter than 25 is taken as the end of the thread: 12 comments set
                // CommentsLoaded, while exactly 25 leave it false so older comments can still be
                // requested.
                if (comments.Length < 25)
                {
                    task.CommentsLoaded = true;
                }
            }
            catch(WunderApiException e)
            {
                Log.Error(e);
                // Unlike the other fetches, failures reach the caller: the error is logged, may be
                // rethrown in wrapped form, and is otherwise rethrown unchanged.
                ExceptionHandler.WrapAndThrowApiExceptions(e);
                throw;
            }
        }

        /// <summary>
        /// The async void handler lets steps overlap, since nothing serializes them, and step
        /// values not tested below are ignored.
        /// </summary>
        private async void OnSyncStepFinished(SyncStep step)
        {
            if (step == SyncStep.Initial)
            {
                // on new install fetch all comments of the inbox list
                await FetchOverview("inbox");
            }
            else if (step == SyncStep.InitialFull)
            {
                // for inbox clients pull all the other comments
                await FetchOverview();
                await FetchRecent();
            }
            else if (step == SyncStep.FetchUpdates)
            {
                _realtimeUpdates.CheckConnection();
                // PushChanges starts its uploads without waiting for them, so the overview fetch
                // can run while comments are still being sent.
                PushChanges();
                await FetchOverview();
            }
        }

        private void OnRealtimeUpdate(Changeset changeset)
        {
            // Deletes are applied by subject id alone, before the data is looked at.
            if (changeset.Verb == "delete")
            {
                // remote delete 
                _responseHandler.DeleteComment(changeset.SubjectId);
                return;
            }

            // ignoring own local comment updates
            if (changeset.Verb == "create" && changeset.Data.ContainsKey("local_identifier") &&
                _workspace.CommentByLocalID(changeset.Data["local_identifier"] as string) != null)
            {
                return;
            }

            // create or update
            _responseHandler.HandleResponse(changeset.SubjectId, changeset.Data, true);
        }

        /// <summary>
        /// pushes all changed comments to the server
        /// </summary>
        private void PushChanges()
        {
            IEnumerable<CommentsGroup> unsyncedCommentGroups = _unsyncedItemsView.GetUnsyncedComments();
            // The upload runs fire-and-forget, and read states are pushed straight after it
            // without waiting.
            UploadCommentsAsync(unsyncedCommentGroups);
            
            PushReadStates();
        }

        private async void OnCommentCreated(CommentCreated e)
        {
            Comment comment = e.Comment;
            // A comment that already has a remote id came from the server, so only new local
            // comments are sent.
            if (!string.IsNullOrEmpty(comment.RemoteID))
                return;

            try // offline first
            {
                Task task = _workspace.TaskByLocalID(comment.TaskId);
                task.UpdateComments(true, task.UnreadCommentsCount, false); // set num comments and hasnew flag
                // A comment on a task the server doesn't know yet is marked failed and never sent.
                if (string.IsNullOrEmpty(task.RemoteID))
                {
                    comment.SetState(CommentSyncState.SyncedButFailed);
                    return;
                }
                comment.SetState(CommentSyncState.SendingNow);
                
                var result = await _chatter.SendCommentAsync(task.RemoteID, new CommentRequest(comment.Text, comment.LocalID, comment.LocalCreatedAt));
                _responseHandler.UpdateComment(comment, result);
                comment.SetState(CommentSyncState.Synced);
            }
            catch (Exception ex)
            {
                // Every failure marks the comment as failed. API errors end quietly, and any other
                // exception is rethrown out of an async void method.
                comment.SetState(CommentSyncState.SyncedButFailed);
                if (ex is WunderApiException)
                {
                    return;
                }
                throw;
            }
        }

        private void OnMarkAsRead(TaskCommentsChanged e)
        {
            PushReadStatus(e.Task);
        }

        private async void UploadCommentsAsync(IEnumerable<CommentsGroup> groups)
        {
            // An empty set of groups returns before any state changes or requests.
            if (!groups.Any())
            {
                return;
            }
            // Every comment in every group is set to SendingNow before the first request, so
            // groups still waiting their turn already show as sending.
            groups.ForEach(g => g.Comments.ForEach(c => c.SetState(CommentSyncState.SendingNow)));
            // Groups are uploaded one after another, with one request per task. An API error marks
            // only that group as failed and moves on, while any other exception stops the loop and
            // leaves later groups in SendingNow.
            foreach (CommentsGroup group in groups)
            {
                try
                {
                    string remoteTaskId = _workspace.LookupTaskRemoteId(@group.TaskId);
                    MultiCommentResponse response = await _chatter.SendCommentsAsync(remoteTaskId, CreateMultiCommentRequest(group.Comments));
                    _responseHandler.HandleResponse(response);
                }
                catch (Exception ex)
                {
                    @group.Comments.ForEach(c => c.SetState(CommentSyncState.SyncedButFailed));
                    if (ex is WunderApiException)
                    {
                        continue;
                    }
                    throw;
                }
            }
        }

        private static MultiCommentRequest CreateMultiCommentRequest(IEnumerable<Comment> comments)
        {
            // Builds each entry from the same text, local id and local creation time used for a
            // single send.
            return new MultiCommentRequest(comments.Select(c => new CommentRequest(c.Text, c.LocalID, c.LocalCreatedAt)).ToArray());
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s=>s.Dispose());
            // Clearing the list makes a second Dispose call do nothing.
            _subscriptions.Clear();
        }
    }
}
