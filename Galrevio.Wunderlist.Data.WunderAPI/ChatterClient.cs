/*
 * Calls a task-comment ("message") service over HTTP. Each public method builds a URL from the
 * settable Server base address, sends one request through the injected IHttpClient, and passes the
 * reply to ValidateResponse. Most methods then turn the reply body into response DTOs through
 * JsonConvert. Server is read afresh on every call, so it must be set before the first request.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Task = System.Threading.Tasks.Task;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class ChatterClient : IChatterClient
    {
        private readonly IHttpClient _http;

        public ChatterClient(IHttpClient http)
        {
            _http = http;
        }

        public string Server { get; set; }

        public async Task<CommentResponse> SendCommentAsync(string taskId, CommentRequest comment)
        {
            // Example: Server "S" and taskId "7" give "S/tasks/7/messages".
            var url = string.Format("{0}/{1}/{2}/messages", Server, "tasks", taskId);
            HttpContent content = JsonConvert<CommentRequest>.Create(comment);

            var response = await _http.PostAsync(url, content, CancellationToken.None);
            ValidateResponse(response);
            var result = JsonConvert<CommentResponse>.Create(response);

            return result;
        }

        public async Task<MultiCommentResponse> SendCommentsAsync(string taskId, MultiCommentRequest comments)
        {
            // Same path as a single comment plus "/batch", so several comments for one task go in
            // one POST.
            var url = string.Format("{0}/{1}/{2}/messages/batch", Server, "tasks", taskId);
            HttpContent content = JsonConvert<MultiCommentRequest>.Create(comments);

            var response = await _http.PostAsync(url, content, CancellationToken.None);
            ValidateResponse(response);
            var result = JsonConvert<MultiCommentResponse>.Create(response);

            return result;
        }

        public async Task<CommentResponse[]> GetCommentsAsync(string taskId, string beforeId)
        {
            string url;

            // A null or empty beforeId leaves out the before_id query parameter entirely.
            if (!String.IsNullOrEmpty(beforeId))
            {
                // The string array binds to Format's params object[] through array covariance, so
                // its elements fill {0}, {1} and {2} in order.
                url = string.Format("{0}/tasks/{1}/messages?before_id={2}", new[] { Server, taskId, beforeId });
            }
            else
            {
                url = string.Format("{0}/tasks/{1}/messages", new[] { Server, taskId });
            }

            var response = await _http.GetAsync(url);
            ValidateResponse(response);
            var result = JsonConvert<CommentResponse>.CreateArray(response);

            return result;
        }

        public async Task<CommentResponse[]> GetRecentCommentsAsync()
        {
            var url = string.Format("{0}/messages/recent", Server);

            var response = await _http.GetAsync(url);
            ValidateResponse(response);
            var result = JsonConvert<CommentResponse>.CreateArray(response);

            return result;
        }

        public async Task<ChangesetResponse[]> GetChangesetsAsync(string lastId)
        {
            string requestPath = string.Format("{0}/change_sets", Server);
            // With no lastId, change_sets is requested without the last_id parameter.
            if (!string.IsNullOrEmpty(lastId))
            {
                requestPath += string.Format("?last_id={0}", lastId);
            }

            var response = await _http.GetAsync(requestPath);
            ValidateResponse(response);
            var result = JsonConvert<ChangesetResponse>.CreateArray(response);

            return result;
        }

        public async Task<CommentsOverviewResponse> GetOverviewAsync(string listId = null)
        {
            var url = string.Format("{0}/messages/overview", Server);

            // Only null is tested, so listId "" still yields "S/messages/overview?list_id=".
            if (listId != null)
            {
                url += "?list_id=" + listId;
            }

            var response = await _http.GetAsync(url);
            ValidateResponse(response);

            // HttpHeaders.GetValues throws InvalidOperationException when the header is absent, so
            // a successful reply without X-6W-Last-Change-ID fails here before the body is read.
            var lastChangeId = response.Headers.GetValues("X-6W-Last-Change-ID").FirstOrDefault();

            var results = JsonConvert<MessageOverviewResponse>.CreateArray(response);

            // Pairs the header value with the parsed overview array, because callers need both
            // from the same reply.
            var res = new CommentsOverviewResponse();
            res.LastChangeId = lastChangeId;
            res.Overview = results;

            return res;
        }

        public async Task MarkAsRead(string taskId)
        {
            var url = string.Format("{0}/{1}/{2}/read", Server, "tasks", taskId);
            // The read marker is a PUT with an empty body; only the URL carries the task.
            HttpContent content = new StringContent("");

            var response = await _http.PutAsync(url, content);
            ValidateResponse(response);
        }

        /// <summary>
        /// Runs EnsureValidResponse first, then throws MessageApiErrorException for any status
        /// outside 200–299. As a result, no caller deserializes an error body.
        /// </summary>
        private static void ValidateResponse(HttpResponseMessage response)
        {
            response.EnsureValidResponse();

            if (!response.IsSuccessStatusCode)
            {
                throw new MessageApiErrorException(response);
            }
        }
    }
}
