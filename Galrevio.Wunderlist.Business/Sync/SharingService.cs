/*
 * Sends list-sharing invitations, accepts shares, removes members and leaves lists through the
 * remote share client, running each remote step on a background task. Invitations choose a
 * recipient kind from the provider type, and the server's reply goes to the response handler.
 * Accepting runs a full synchronization only after the server accepts. Removing a member finds the
 * matching share in the workspace, unshares it remotely and only then deletes it locally. Leaving
 * pushes pending changes, removes the user's own share and finally drops the list from the
 * workspace. Each API failure goes to WrapAndThrowApiExceptions and is rethrown unchanged if that
 * call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.LocalStorage;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;
using Friend = Galrevio.Wunderlist.Business.Entities.Friend;
using Share = Galrevio.Wunderlist.Business.Entities.Share;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class SharingService : ISharingService
    {
        private readonly ShareResponseHandler _responseHandler;
        private readonly ISyncService _syncService;

        private readonly IShares _client;
        private readonly User _user;
        private readonly Workspace _workspace;

        public SharingService(IRestClientProvider client, ISettingsProvider settings, ShareResponseHandler responseHandler, IWorkspaceProvider workspace, ISyncService syncService)
        {
            _responseHandler = responseHandler;

            _client = client.WunderClient;
            _user = settings.User;
            _workspace = workspace.Workspace;

            _syncService = syncService;
        }

        /// <summary>
        /// Email recipients carry only the provider ID, while Facebook and Wunderlist recipients
        /// also carry the display name.
        /// </summary>
        public Task InviteAsync(TaskList list, Provider provider, string name)
        {
            switch (provider.Type)
            {
                case Provider.ProviderType.Email:
                    {
                        return InviteAsync(list, new EmailRecipient(provider.ID));
                    }
                case Provider.ProviderType.Facebook:
                    {
                        return InviteAsync(list, new FacebookRecipient(name, provider.ID));
                    }
                case Provider.ProviderType.Wunderlist:
                    {
                        return InviteAsync(list, new WunderlistRecipient(name, provider.ID));
                    }
                default:
                    {
                        // This throws on the calling thread before any task starts, so the caller
                        // gets the exception directly rather than a faulted task.
                        throw new ArgumentException(string.Format("Provider type '{0}' not supported", provider.Type));
                    }
            }
        }

        public Task InviteAsync(TaskList list, IList<Provider> providers, string name)
        {
            // Preference order is Email, then Facebook, then the first provider of any kind; for
            // example, [Wunderlist, Facebook] picks Facebook. First() throws
            // InvalidOperationException when the list is empty.
            Provider suggestion = providers.FirstOrDefault(p => p.Type == Provider.ProviderType.Email) ??
                providers.FirstOrDefault(p => p.Type == Provider.ProviderType.Facebook) ??
                providers.First();

            return InviteAsync(list, suggestion, name);
        }

        private Task InviteAsync(TaskList list, Recipient recipient)
        {
            // Invite is synchronous, so the StartNew task completes when the invite finishes and
            // faults if it throws.
            return Task.Factory.StartNew(() => Invite(list, recipient));
        }

        public Task AcceptAsync(string shareId)
        {
            return Task.Factory.StartNew(() =>
            {
                Accept(shareId);
            });
        }

        private void Accept(string shareId)
        {
            try
            {
                _client.AcceptShare(shareId);
            }
            catch (WunderApiException e)
            {
                e.WrapAndThrowApiExceptions();
                throw;
            }

            // Synchronization runs only after AcceptShare succeeds; a failed accept skips it.
            _syncService.Synchronize();
        }

        private void Invite(TaskList list, Recipient recipient)
        {
            try
            {
                ShareResponse response = _client.Share(list.RemoteID, recipient);
                // The response is stored only when Share returns without throwing.
                _responseHandler.Store(response);
            }
            catch (WunderApiException e)
            {
                e.WrapAndThrowApiExceptions();
                throw;
            }
        }

        public bool CanRemoveMember(TaskList list, Membership member)
        {
            // Owners can never be removed, and only the list's owner may remove anyone else.
            return !member.IsOwner && OwnedByMe(list);
        }

        private bool OwnedByMe(TaskList list)
        {
            // A list with no Owner counts as not owned, so removal is refused.
            return list.Owner != null && list.Owner.ID == _user.RemoteID;
        }

        public Task RemoveMemberAsync(TaskList list, Membership member)
        {
            // The permission check runs on the caller's thread, so the InvalidOperationException
            // is not wrapped in a task.
            if (!CanRemoveMember(list, member))
            {
                throw new InvalidOperationException();
            }

            return Task.Factory.StartNew(() => RemoveMember(list, member.ID));
        }

        public Task LeaveAync(TaskList list)
        {
            return Task.Factory.StartNew(() => Leave(list)).Unwrap();
        }

        /// <summary>
        /// The task returned from LeaveAync ends with this method, and its exceptions, the
        /// rethrown API error included, fault that task.
        /// </summary>
        private async Task Leave(TaskList list)
        {
            try
            {
                // Pending local changes are pushed before the user's own share is removed; if
                // either step throws, the list stays in the workspace.
                await _syncService.PushChanges();

                // The user's RemoteID is the recipient ID. If no matching share exists,
                // RemoveMember returns quietly and the list is still removed locally.
                RemoveMember(list, _user.RemoteID);
            }
            catch (WunderApiException e)
            {
                e.WrapAndThrowApiExceptions();
                throw;
            }

            _workspace.RemoveTaskList(list);
        }

        private void RemoveMember(TaskList list, string recipientId)
        {
            // Matches on both the list's RemoteID and the recipient ID, and takes only the first
            // match.
            Share share = _workspace.Shares.FirstOrDefault(s => s.ListID == list.RemoteID && s.RecipientID == recipientId);

            if (share == null)
            {
                // not share (removing yourself or recently added member?)
                return;
            }

            try
            {
                _client.UnShare(share.RemoteID);
            }
            catch (WunderApiException e)
            {
                e.WrapAndThrowApiExceptions();
                throw;
            }

            // The local share is deleted only after the server's UnShare succeeds, so a failed
            // call leaves it in place.
            _responseHandler.DeleteShare(share);
        }


        /// <summary>
        /// True only when one of the friend's Wunderlist-type providers has the same ID as a list
        /// member. Email and Facebook providers never match. A null list gives false.
        /// </summary>
        public bool IsAlreadyInvited(Friend friend, TaskList list)
        {
            if (list == null)
            {
                return false;
            }

            foreach (var member in list.Members)
            {
                foreach (var provider in friend.Providers)
                {
                    if ((provider.ID == member.ID) && (provider.Type == Provider.ProviderType.Wunderlist))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
