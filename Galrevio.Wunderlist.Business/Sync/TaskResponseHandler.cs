/*
 * Applies task records received from sync to the local workspace. Each response is matched to an
 * existing task by remote or local identifier, or a new remote task is created, and its values are
 * applied with the matching list or parent. A batch stores top-level tasks before subtasks and
 * then reports every stored task to the updates sink in one call. Newly created tasks also pick up
 * comments already in the workspace and notify the comment notifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = Galrevio.Wunderlist.Business.Entities.Task;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class TaskResponseHandler : SyncResponseHandler<Task, TaskResponse>
	{
        private readonly IUpdates<Entities.Task> _updates;
        private readonly IFriendFinder _friends;
        private readonly CommentNotifier _commentNotifier;
        private readonly Workspace _workspace;
	    private readonly ITaskFactory _taskFactory;

	    public TaskResponseHandler(IUpdates<Task> updates, IWorkspaceProvider workspace, IFriendFinder friends, CommentNotifier commentNotifier, ITaskFactory taskFactory)
        {
            _updates = updates;
            _friends = friends;
            _commentNotifier = commentNotifier;
            _workspace = workspace.Workspace;
	        _taskFactory = taskFactory;
	    }

        public override void Store(IEnumerable<TaskResponse> tasks, bool ignoreIfOutdated = false)
        {
            var listOfTasks = tasks.ToList();
            var toBeUpdated = new List<Task>();

            // Top-level tasks go first so that a parent arriving in the same batch is processed
            // before its subtasks look it up by remote ID in UpdateEntity.
            foreach(var task in listOfTasks.Where(t => t.ParentID == null))
            {
                toBeUpdated.Add(Store(task, ignoreIfOutdated));
            }

            foreach(var task in listOfTasks.Where(t => t.ParentID != null))
            {
                toBeUpdated.Add(Store(task, ignoreIfOutdated));
            }

            // Tasks skipped as outdated are reported too, since Store returns the task either way.
            _updates.Update(toBeUpdated);
        }

        public override Task Store(TaskResponse dto, bool ignoreIfOutdated = false)
        {
            bool add = false;

            Task task = _workspace.TaskByRemoteID(dto.RemoteID, dto.LocalIdentifier);
            if(task == null)
            {
                task = _taskFactory.CreateRemoteTask();
                add = true;
            }

            // The outdated check applies only to tasks that already have a remote ID. For example,
            // a local edit newer than the response's UpdatedAt is kept, while a response that is
            // equal or newer, or any deletion, overwrites it.
            if(ignoreIfOutdated && !String.IsNullOrEmpty(task.RemoteID))
            {
                if(dto.UpdatedAt >= task.UpdatedAt || dto.DeletedAt != null)
                {
                    UpdateEntity(task, dto);
                }
            }
            else
            {
                UpdateEntity(task, dto);
            }

            // Comment checks run only for tasks created here, not for those found in the
            // workspace.
            if(add)
            {
                CheckForComments(task);
            }

            return task;
        }

        public override void UpdateEntity(Task task, TaskResponse dto)
        {
            if(dto.ParentID != null)
            {
                // A subtask is attached to the task whose remote ID matches the response's parent
                // ID.
                task.ApplyValues(ToDictionary(dto), _workspace.TaskByRemoteID(dto.ParentID));
            }
            else if(dto.ListID != null || (task.TaskList == null && task.Parent == null))
            {
                // This branch runs when the response names a list or the task has neither a list
                // nor a parent; if the list lookup returns null, the task goes to the Inbox.
                var taskList = _workspace.ListByRemoteID(dto.ListID) ?? _workspace.GetInbox();
                task.ApplyValues(ToDictionary(dto), taskList);
            }
            else
            {
                task.ApplyValues(ToDictionary(dto));
            }
        }

        private static Dictionary<string, object> ToDictionary(TaskResponse dto)
        {
            var dictionary = new Dictionary<string, object>
                             {
                                 {"id", dto.RemoteID},
                                 {"user_id", dto.UserID},
                                 {"created_at", dto.CreatedAt},
                                 {"deleted_at", dto.DeletedAt},
                                 {"updated_at", dto.UpdatedAt},
                                 {"completed_at", dto.CompletedAt},
                                 {"due_date", dto.DueDate},
                                 {"list_id", dto.ListID},
                                 {"note", dto.Note},
                                 {"parent_id", dto.ParentID},
                                 {"position", dto.Position},
                                 {"title", dto.Title},
                                 {"assignee_id", dto.AssigneeId},
                                 {"recurrence_count", dto.RecurrenceCount},
                                 {"recurrence_type", dto.RecurrenceType},
                                 {"starred", dto.Starred},
                                 {"created_by_id", dto.CreatedByID},
                                 {"updated_by_id", dto.UpdatedByID},
                                 {"completed_by_id", dto.CompletedByID},
                             };
            return dictionary;
        }

        private void CheckForComments(Task task)
        {
            var comments = _workspace.CommentsFor(task);
            if(comments.Any())
            {
                // Only comments created by someone other than the current user are counted.
                int commentsCount = comments.Count(c => !_friends.IsMe(c.CreatedById));
                task.UpdateComments(true, commentsCount, false);
                _commentNotifier.OnTaskCreated(task);
            }
        }
	}
}
