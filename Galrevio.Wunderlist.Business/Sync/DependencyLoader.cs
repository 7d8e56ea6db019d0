/*
 * Fetches the list, tasks, shares, files and comment overview behind each accepted share the
 * current user received, and stores them through the response handlers. LoadDependencies walks the
 * workspace shares and loads each one whose DependenciesLoaded flag is clear. SkipDependencies
 * sets the flag for accepted shares without any network call. All work is synchronous: each file
 * and comment fetch is waited on in turn, and a share is flagged only after all of its loading
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class DependencyLoader : IDependencyLoader
    {
        private readonly ListResponseHandler _listHandler;
        private readonly TaskResponseHandler _taskHandler;
        private readonly ShareResponseHandler _shareHandler;
        private readonly Lazy<FileSync> _fileSync;
        private readonly Lazy<ICommentSync> _commentSync;
        private readonly Workspace _workspace;
        private readonly IClient _client;
        private readonly User _user;

        public DependencyLoader(
            IWorkspaceProvider workspace,
            IRestClientProvider client,
            ISettingsProvider settings,
            ListResponseHandler listHandler,
            TaskResponseHandler taskHandler,
            ShareResponseHandler shareHandler,
            Lazy<FileSync> fileSync,
            Lazy<ICommentSync> commentSync)
        {
            _listHandler = listHandler;
            _taskHandler = taskHandler;
            _shareHandler = shareHandler;
            _fileSync = fileSync;
            _commentSync = commentSync;
            _workspace = workspace.Workspace;
            _client = client.WunderClient;
            _user = settings.User;
        }

        public void LoadDependencies()
        {
            // Walks a copy, so shares stored while loading do not change the sequence being
            // iterated. Any new unloaded shares wait for a later call.
            foreach (var share in _workspace.Shares.ToArray())
            {
                if (!share.DependenciesLoaded)
                {
                    LoadShareDependencies(share);
                }
            }
        }

        public void SkipDependencies()
        {
            foreach (var share in _workspace.Shares)
            {
                // Unaccepted shares stay unflagged, so a later LoadDependencies still loads them
                // once they are accepted.
                if (share.AcceptedAt.HasValue)
                {
                    share.DependenciesLoaded = true;
                }
            }
        }

        private void LoadShareDependencies(Share share)
        {
            // Returns without setting the flag, so the share is tried again on each call until it
            // is accepted.
            if (!share.AcceptedAt.HasValue)
            {
                return;
            }

            // Accepted shares whose recipient is another user are flagged with no fetch. An
            // exception from loading leaves the flag clear, so the share is retried.
            if (SharedWithMe(share))
            {
                LoadDependencies(share.ListID);
            }

            share.DependenciesLoaded = true;
        }

        private void LoadDependencies(string listId)
        {
            LoadList(listId);
            LoadListDependencies(listId);
        }

        private void LoadList(string listId)
        {
            var list = _client.ReadList(listId);
            _listHandler.Store(list, false);
        }

        /// <summary>
        /// Runs to its end, the comment overview included, before the share is marked as loaded;
        /// its exceptions reach LoadDependencies.
        /// </summary>
        private void LoadListDependencies(string listId)
        {
            var result = _client.LoadListDependencies(listId);
            _shareHandler.Store(result.Shares);
            _taskHandler.Store(result.Tasks, false);

            LoadFiles(result.Tasks.Select(t => t.RemoteID));
            _commentSync.Value.FetchOverview(listId).Wait();
        }

        private void LoadFiles(IEnumerable<string> taskIds)
        {
            foreach (string taskId in taskIds) {
                // Makes one request per task, each waited on before the next. Wait wraps a failure
                // in an AggregateException.
                _fileSync.Value.FetchFilesForTask(taskId).Wait();
            }
        }

        private bool SharedWithMe(Share share)
        {
            return share.RecipientID == _user.RemoteID;
        }
    }
}
