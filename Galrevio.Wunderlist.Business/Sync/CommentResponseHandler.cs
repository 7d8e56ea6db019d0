/*
 * Every response is turned into the flat key/value form ToValues builds, applied to a Comment with
 * ApplyValues, and published on the comment updates stream. New comments go through Add, which
 * also publishes a CommentCreated event. Lookups try the remote id before the local id, so the
 * server's copy of a comment written here finds the local comment. Tasks are found by remote id,
 * and their unread counts are set from the overview or raised by realtime comments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Stores what the comment API answers in the workspace: comments by remote or local id, and
    /// the comment counts of tasks.
    /// </summary>
    public class CommentResponseHandler
    {
        private readonly Workspace _workspace;
        private readonly IUpdates<Comment> _updates;
        private readonly IFriendFinder _friends;

        public CommentResponseHandler(IWorkspaceProvider workspace, IUpdates<Comment> updates, IFriendFinder friends)
        {
            _workspace = workspace.Workspace;
            _updates = updates;
            _friends = friends;
        }

        /// <summary>
        /// Every task in the overview has comments, and the overview's unread count.
        /// </summary>
        public void HandleOverviewResponse(MessageOverviewResponse[] overview)
        {
            foreach (var item in overview)
            {
                // ChannelId is used as a task's remote id; entries for unknown tasks are skipped,
                // and tasks missing from the overview keep their state.
                Task task = _workspace.TaskByRemoteID(item.ChannelId);
                if (task != null)
                {
                    task.UpdateComments(true, item.UnreadCount);
                }
            }
        }

        public void HandleResponses(IEnumerable<CommentResponse> responses)
        {
            foreach (var response in responses)
            {
                // The local id fallback matches a comment created here, which has no remote id
                // until the server answers.
                Comment comment = _workspace.Comments.FirstOrDefault(c => c.RemoteID == response.Id)
                                  ?? _workspace.CommentByLocalID(response.LocalId);
                if (comment == null)
                {
                    Add(ToValues(response));
                }
                else
                {
                    UpdateComment(comment, response);
                }
            }
        }

        /// <summary>
        /// Each comment of a batch upload is Synced when the server created it, else failed.
        /// </summary>
        public void HandleResponse(MultiCommentResponse response)
        {
            foreach (var item in response.Items)
            {
                // Items without a message are skipped. Matching is by local id only, since the
                // comments in an upload were made here.
                Comment comment = item.Message == null ? null : _workspace.CommentByLocalID(item.Message.LocalId);
                if (comment == null)
                {
                    continue;
                }
                if (item.Created)
                {
                    // Values are applied before the state is set, so the comment has its server id
                    // by the time it is Synced.
                    UpdateComment(comment, item.Message);
                    comment.SetState(CommentSyncState.Synced);
                }
                else
                {
                    // The failed comment keeps its local values, and no update is published for it
                    // here.
                    comment.SetState(CommentSyncState.SyncedButFailed);
                }
            }
        }

        public void UpdateComment(Comment comment, CommentResponse response)
        {
            comment.ApplyValues(ToValues(response));
            _updates.Update(comment);
        }

        public void DeleteComment(string id)
        {
            // An unknown id is ignored. A removed comment is still published, so subscribers learn
            // of the removal.
            Comment comment = _workspace.Comments.FirstOrDefault(c => c.RemoteID == id);
            if (comment != null)
            {
                _workspace.Comments.Remove(comment);
                _updates.Update(comment);
            }
        }

        /// <summary>
        /// A comment from a changeset. One that arrives through realtime from someone else counts
        /// as unread on its task.
        /// </summary>
        public void HandleResponse(string id, Dictionary<string, object> values, bool realtime)
        {
            // Writes into the caller's dictionary, which stays changed after the call.
            values["id"] = id;
            Comment comment = _workspace.Comments.FirstOrDefault(c => c.RemoteID == id);
            if (comment != null)
            {
                // An existing comment never raises the unread count, even when it arrives through
                // realtime.
                comment.ApplyValues(values);
                _updates.Update(comment);
                return;
            }

            comment = Add(values);
            Task task = _workspace.TaskByRemoteID(comment.TaskId);
            // Only realtime comments by others on a known task count. For example, a friend's
            // comment on a task with 2 unread makes 3, while the user's own comment or one from
            // catch-up leaves it at 2.
            if (realtime && task != null && !_friends.IsMe(comment.CreatedById))
            {
                task.UpdateComments(true, task.UnreadCommentsCount + 1);
            }
        }

        private Comment Add(Dictionary<string, object> values)
        {
            // Comments built here came from the server, so they start Synced.
            var comment = new Comment(CommentSyncState.Synced);
            comment.ApplyValues(values);
            _workspace.Comments.Add(comment);
            _updates.Update(comment);
            // Published after the comment is in the workspace, on the shared Events.Current hub.
            Events.Current.Publish(new CommentCreated(comment));
            return comment;
        }

        private static Dictionary<string, object> ToValues(CommentResponse response)
        {
            var values = new Dictionary<string, object>
            {
                { "id", response.Id },
                { "channel_id", response.ResourceId },
                { "text", response.Text },
                { "created_at", response.CreatedAt },
                { "local_created_at", response.LocalCreatedAt },
            };
            // The author keys are present only when the response has an author, so ApplyValues
            // otherwise receives no author values.
            if (response.Author != null)
            {
                values["author/id"] = response.Author.Id;
                values["author/name"] = response.Author.Name;
                values["author/avatar"] = response.Author.Avatar;
            }
            return values;
        }
    }
}
