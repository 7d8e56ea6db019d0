/*
 * Applies list-share DTOs from the server to the workspace's shares, list memberships and share
 * notifications. A deleted share is removed along with its membership, and if the current user was
 * its recipient the whole list leaves the workspace. A live list share with a recipient is created
 * or updated. Its sender and recipient become members once the share is accepted or when the
 * current user sent it. Matching share notifications are marked accepted, or reset to null when
 * the share is deleted, and member collections are changed only under their SyncRoot lock.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Business.Entities.Events;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Share = Galrevio.Wunderlist.Business.Entities.Share;

namespace Galrevio.Wunderlist.Business.Sync
{
	public class ShareResponseHandler
	{
		private readonly IUpdates<TaskList> _updates;
		private readonly Workspace _workspace;
		private readonly User _user;
		private readonly FriendsResponseHandler _friendsHandler;

		public ShareResponseHandler(IUpdates<TaskList> updates, IWorkspaceProvider workspace, ISettingsProvider settings, FriendsResponseHandler friendsHandler)
		{
			_updates = updates;
			_workspace = workspace.Workspace;
			_user = settings.User;
			_friendsHandler = friendsHandler;
		}

		public void Store(IEnumerable<ShareResponse> shares)
		{
			foreach (var dto in shares)
			{
				Store(dto);
			}
		}

		public void Store(ShareResponse share)
		{
			// Deletions are handled before the resource-type and recipient checks, so a deleted
			// share is removed whatever its type.
			if (share.DeletedAt.HasValue)
			{
				DeleteShare(share);
				UpdateEvents(share);
				return;
			}

			// Shares of other resource types, and shares without a recipient, are ignored
			// entirely, including their notifications.
			if (share.ResourceType != "List")
				return;

			if (share.Recipient == null)
				return;

			CreateOrUpdateShare(share);
			UpdateMemberships(share);
			UpdateEvents(share);
		}

		private void DeleteShare(ShareResponse response)
		{
			var shareToDelete = _workspace.ShareByRemoteID(response.RemoteID);
			if (shareToDelete != null)
			{
				DeleteShare(shareToDelete);
			}
		}

		public void DeleteShare(Share share)
		{
			_workspace.RemoveShare(share);

			var list = _workspace.ListByRemoteID(share.ListID);
			if (list != null)
			{
				RemoveMembership(list, share);
			}
		}

		private void RemoveMembership(TaskList list, Share share)
		{
			if (IsMyMembership(share))
			{
				// This guard keeps a repeated delete from removing the list or publishing ListLeft
				// a second time.
				if (_workspace.TaskLists.Contains(list))
				{
					_workspace.RemoveTaskList(list);
					Events.Current.Publish(new ListLeft(list));
					_updates.Update(list);
				}
			}
			else
			{
				var membership = list.Members.FirstOrDefault(m => m.ID == share.RecipientID);
				if (membership != null)
				{
					Remove(list.Members, membership);
				}

				// When only one member remains, that last member is removed as well, leaving the
				// list with no members. The list update is published only in this case.
				if (list.Members.Count == 1)
				{
					Remove(list.Members, list.Members[0]);
					_updates.Update(list);
				}
			}
		}

		private static void Add(System.Collections.ObjectModel.ObservableCollection<Membership> collection, Membership membership)
		{
			// Taking the SyncRoot lock keeps this change from interleaving with readers that hold
			// the same lock.
			lock (((ICollection)collection).SyncRoot)
			{
				collection.Add(membership);
			}
		}

		private static void Remove(System.Collections.ObjectModel.ObservableCollection<Membership> collection, Membership membership)
		{
			lock (((ICollection)collection).SyncRoot)
			{
				collection.Remove(membership);
			}
		}

		private bool IsMyMembership(Share share)
		{
			return share.RecipientID == _user.RemoteID;
		}

		private void CreateOrUpdateShare(ShareResponse dto)
		{
			var existingShare = _workspace.ShareByRemoteID(dto.RemoteID);
			if (existingShare == null)
			{
				// A new share is registered with the workspace before its fields are filled in.
				existingShare = new Share();
				_workspace.AddShare(existingShare);
			}
			existingShare.RemoteID = dto.RemoteID;
			existingShare.ListID = dto.ResourceID;
			existingShare.AcceptedAt = dto.AcceptedAt;
			existingShare.SenderID = dto.Sender.ID;
			existingShare.RecipientID = dto.Recipient.ID;
		}

		private void UpdateMemberships(ShareResponse share)
		{
			// A pending share adds no members unless the current user sent it. For example, a
			// received invitation that is not yet accepted is stored, but the list's members stay
			// as they are.
			if (share.Sender.ID != _user.RemoteID && !share.AcceptedAt.HasValue)
			{
				return;
			}

			var list = _workspace.ListByRemoteID(share.ResourceID);
			if (list == null)
			{
				return;
			}

			UpdateMemberships(list, share);
			_updates.Update(list);
		}

		private void UpdateMemberships(TaskList list, ShareResponse share)
		{
			UpdateMember(list, share.Sender, true, false);
			// The recipient stays pending until AcceptedAt is set, while the sender is never
			// pending.
			UpdateMember(list, share.Recipient, false, !share.AcceptedAt.HasValue);
		}

		private void UpdateMember(TaskList list, FriendResponse friend, bool isOwner, bool isPending = false)
		{
			// An existing member keeps its IsOwner value, and only IsPending is refreshed.
			var existingMembership = list.Members.FirstOrDefault(l => l.ID == friend.ID);
			if (existingMembership == null)
			{
				// A new member's friend data is stored before the membership is added.
				_friendsHandler.Store(friend);
				existingMembership = new Membership
				{
					ID = friend.ID,
					IsOwner = isOwner,
				};

				Add(list.Members, existingMembership);
			}

			existingMembership.IsPending = isPending;
		}

		private void UpdateEvents(ShareResponse share)
		{
			if (share.DeletedAt.HasValue)
			{
				// A deleted share resets Accepted to null, and a live share that is not yet
				// accepted leaves its notifications untouched.
				SetNotificationsAccepted(share, null);
				return;
			}
			if (share.AcceptedAt.HasValue)
			{
				SetNotificationsAccepted(share, true);
			}
		}

		private void SetNotificationsAccepted(ShareResponse share, bool? accepted)
		{
			// Notifications are matched by trigger type, resource type and the share's remote id.
			_workspace.Notifications.Where(n => n.TriggerType == "share:created" && n.ResourceType == "Share" && n.ResourceID == share.RemoteID).ForEach(n => n.Accepted = accepted);
		}
	}
}
