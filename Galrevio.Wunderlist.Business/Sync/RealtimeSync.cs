/*
 * Starts the realtime side of sync: it follows user updates, subscribes the realtime service to
 * the user's channel and starts file sync. A channel is subscribed only when one was subscribed
 * before or some non-deleted list is shared. Each user update re-runs this check, so a newly
 * assigned channel name gets subscribed. Dispose ends the user-update subscription and disposes
 * the file and comment sync objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
	public class RealtimeSync : IRealtimeSync
	{
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
		private readonly FileSync _fileSync;
		private readonly ICommentSync _commentSync;
		private readonly IRealtime _realtime;
		private readonly IUpdates<User> _userUpdates;
		private readonly User _user;
		private readonly Workspace _workspace;

		private string _subscribedChannel;

		public RealtimeSync(IRealtime realtime, IUpdates<User> userUpdates, FileSync fileSync, ICommentSync commentSync, ISettingsProvider settings, IWorkspaceProvider workspace)
		{
			_fileSync = fileSync;
			_commentSync = commentSync;
			_realtime = realtime;
			_userUpdates = userUpdates;
			_user = settings.User;
			_workspace = workspace.Workspace;
		}		

		public void Start()
		{
			_subscriptions.Add(_userUpdates.Subscribe(OnUserUpdated));
			RenewRealtimeSubscription();
			_fileSync.Start();
		}

		private void OnUserUpdated(User user)
		{
			RenewRealtimeSubscription();
		}

		private void RenewRealtimeSubscription()
		{
			// Once any channel has been subscribed, the shared-list test is skipped, so later
			// channel changes are followed even if no shared list remains.
			if (_subscribedChannel == null && !HasSharedList())
				return;

			if (!string.IsNullOrEmpty(_user.RealtimeChannel) && _user.RealtimeChannel != _subscribedChannel) 
			{
				_subscribedChannel = _user.RealtimeChannel;
				#pragma warning disable 4014
				_realtime.SubscribeAsync(_subscribedChannel);
				#pragma warning restore 4014
			}
		}

		private bool HasSharedList()
		{
		    bool hasShared;
            // Enumerates the lists while holding the collection's SyncRoot lock.
            lock (((ICollection)_workspace.TaskLists).SyncRoot)
            {
                hasShared = _workspace.TaskLists.Any(t => !t.IsDeleted && t.IsShared);
            }
            return hasShared;
		}

		public void Dispose()
		{
			_subscriptions.ForEach(s => s.Dispose());
			_fileSync.Dispose();
			_commentSync.Dispose();
		}
	}
}
