/*
 * Wraps a remote account, list, task, subtask, sharing, settings and service API behind one method
 * per action, using the injected HTTP abstraction for every request. Most methods follow the same
 * path: they build a URL from Server and a fixed path or an id, serialize a DTO into the request
 * body if one is needed, send it, pass the response through ValidateResponse and deserialize the
 * body into a response DTO. ValidateResponse is the shared gate, and it publishes rate-limit and
 * client-status values from each response it checks to two subjects that callers observe. Login,
 * Signup and UpdatePassword store the returned token on the HTTP client, and DeleteAccount clears
 * it, so later requests carry whatever token was last set. Batch calls post to the batch endpoint,
 * and the fetch variants turn the result into an Update through UpdateCreator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reactive.Subjects;
using Newtonsoft.Json;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    /// <summary>
    /// Client implementation that exposes a method per API action. For example Login, GetUser, etc.
    /// </summary>
    public sealed class Client : IClient
    {
        /// <summary>
        /// Used for every request; it also holds the auth token that login-type calls set and
        /// DeleteAccount clears.
        /// </summary>
        readonly IHttpClient _http;
        /// <summary>
        /// Only consulted by EnsureBetaUser.
        /// </summary>
        readonly IBetaClient _beta;
        /// <summary>
        /// Not readonly because Dispose sets both subjects to null after disposing them.
        /// </summary>
        Subject<RateLimit> _rateLimits;
        Subject<string> _clientStatus;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="httpClient">The http client to be used. This http client is the general purpose client, for the specific wunderlist static http client see: HttpClientSingleton</param>
        /// <param name="betaClient">The BetaClient used for checking if a user is security cleared for the beta environment</param>
        public Client(IHttpClient httpClient, IBetaClient betaClient)
        {
            _http = httpClient;
            _beta = betaClient;
            _rateLimits = new Subject<RateLimit>();
            _clientStatus = new Subject<string>();
        }

        /// <summary>
        /// Base address that begins every URL, joined to the path or id by a slash; with a base X,
        /// GetUser requests X/me. It must be set before any call.
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// Exposed only as IObservable, so subscribers can watch the published values but cannot
        /// push their own.
        /// </summary>
        public IObservable<RateLimit> RateLimits { get { return _rateLimits; } }
        public IObservable<string> ClientStatus { get { return _clientStatus; } }

        /// <summary>
        /// Account methods
        /// </summary>

        public LoginResponse Login(string providerToken)
        {
            // The provider token is wrapped in an Auth DTO, and the request goes through the same
            // private Login as the email and password overload.
            var auth = new Auth { Token = providerToken };
            var request = JsonConvert<Auth>.Create(auth);
            return Login(request);
        }

        public LoginResponse Login(string email, string password)
        {
            var credentials = new Credentials { Email = email, Password = password };
            var request = JsonConvert<Credentials>.Create(credentials);
            return Login(request);
        }

        /// <summary>
        /// Shared by both public Login overloads. The token is stored on _http only after
        /// ValidateResponse returns, so a rejected login leaves any earlier token in place.
        /// </summary>
        private LoginResponse Login(HttpContent request)
        {
            var url = string.Format("{0}/{1}", Server, "login");
            var response = _http.Post(url, request);

            ValidateResponse(response);

            var login = JsonConvert<LoginResponse>.Create(response);
            _http.AuthToken = login.Token;
            return login;
        }

        public UserResponse GetUser()
        {
            var url = string.Format("{0}/{1}", Server, "me");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<UserResponse>.Create(response);
        }

        /// <summary>
        /// Because of Conditional("BETA"), calls to this method are compiled only when the BETA
        /// symbol is defined where they are made; otherwise they vanish along with their arguments.
        /// </summary>
        [Conditional("BETA")]
        private void EnsureBetaUser(UserResponse user)
        {
            // An email the beta client does not accept ends the call with a WunderApiException
            // carrying a localized message.
            if (!_beta.IsTester(user.Email))
            {
                throw new WunderApiException(Translations.api_error_not_a_beta_user);
            }
        }

        /// <summary>
        /// List methods
        /// </summary>

        public ListResponse[] GetLists()
        {
            var url = string.Format("{0}/{1}", Server, "me/lists");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<ListResponse>.CreateArray(response);
        }

        public ListResponse CreateList(List list)
        {
            var url = string.Format("{0}/{1}", Server, "me/lists");
            var request = JsonConvert<List>.Create(list);
            var response = _http.Post(url, request);

            ValidateResponse(response);

            return JsonConvert<ListResponse>.Create(response);
        }

        public ListResponse ReadList(string listId)
        {
            // The id is appended directly after Server, with no resource segment in between, so
            // the caller must pass the full path segment the server expects. ReadTask, UpdateList,
            // ReadSubTask, ReadService and the delete calls build their URLs the same way.
            var url = string.Format("{0}/{1}", Server, listId);
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<ListResponse>.Create(response);
        }

        public ListResponse UpdateList(string listId, List list)
        {
            var url = string.Format("{0}/{1}", Server, listId);
            var request = JsonConvert<List>.Create(list);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<ListResponse>.Create(response);
        }

        /// <summary>
        /// Same URL form as ReadList, sent as an HTTP DELETE through the shared Delete.
        /// </summary>
        public void DeleteList(string listId)
        {
            Delete(listId);
        }
        
        /// <summary>
        /// Task methods
        /// </summary>

        public TaskResponse[] GetTasks()
        {
            var url = string.Format("{0}/{1}", Server, "me/tasks");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<TaskResponse>.CreateArray(response);
        }
      
        public TaskResponse[] GetTasks(string listId)
        {
            // The list id comes before the fixed "tasks" segment, so listId "L1" gives
            // Server/L1/tasks.
            var url = string.Format("{0}/{1}/{2}", Server, listId, "tasks");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<TaskResponse>.CreateArray(response);
        }

        public TaskResponse CreateTask(string listId, Task task)
        {
            // A null or empty list id falls back to the "inbox" segment, so the task is posted to
            // Server/inbox/tasks.
            if (string.IsNullOrEmpty(listId))
            {
                listId = "inbox";
            }
            
            var url = string.Format("{0}/{1}/{2}", Server, listId, "tasks");
            var request = JsonConvert<Task>.Create(task);
            var response = _http.Post(url, request);

            ValidateResponse(response);

            return JsonConvert<TaskResponse>.Create(response);
        }
      
        public TaskResponse ReadTask(string taskId)
        {
            var url = string.Format("{0}/{1}", Server, taskId);
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<TaskResponse>.Create(response);
        }
      
        public TaskResponse UpdateTask(string taskId, Task task)
        {
            var url = string.Format("{0}/{1}", Server, taskId);
            var request = JsonConvert<Task>.Create(task);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<TaskResponse>.Create(response);
        }
      
        public void DeleteTask(string taskId)
        {
            Delete(taskId);
        }

        /// <summary>
        /// Utility methods
        /// </summary>

        /// <summary>
        /// Delete the given id
        /// </summary>
        /// <param name="id">Id to delete</param>
        public void Delete(string id)
        {
            // Shared by DeleteList, DeleteTask and DeleteSubTask. It sends no body and returns
            // nothing, so a failure shows only as an exception from ValidateResponse.
            var url = string.Format("{0}/{1}", Server, id);
            var response = _http.Delete(url);

            ValidateResponse(response);
        }

        public UserResponse Signup(Account account)
        {
            var url = string.Format("{0}/{1}", Server, "signup");
            var request =  JsonConvert<Account>.Create(account);
            var response = _http.Post(url, request);

            ValidateResponse(response);

            // Like Login, Signup stores the returned token so later calls run as the new user, and
            // only after validation succeeds.
            var user = JsonConvert<UserResponse>.Create(response);
            _http.AuthToken = user.Token;
            return user;
        }

        public UserResponse UpdateName(string newName)
        {
            // UpdateName, UpdateEmail and UpdatePassword all PUT to the same "me" URL and differ
            // only in the DTO sent as the body.
            var url = string.Format("{0}/{1}", Server, "me");
            var newNameDto = new NewName { Name = newName };

            var request = JsonConvert<NewName>.Create(newNameDto);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<UserResponse>.Create(response);
        }

        public UserResponse UpdateEmail(string newEmail, string password)
        {
            var url = string.Format("{0}/{1}", Server, "me");
            var newEmailDto = new NewEmail { Email = newEmail, Password = password };

            var request = JsonConvert<NewEmail>.Create(newEmailDto);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<UserResponse>.Create(response);
        }

        public UserResponse UpdatePassword(string oldPassword, string newPassword)
        {
            var url = string.Format("{0}/{1}", Server, "me");
            var passwordDto = new ChangePassword
            {
                OldPassword = oldPassword,
                NewPassword = newPassword
            };

            var request = JsonConvert<ChangePassword>.Create(passwordDto);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            // The token returned by the password change replaces the one on _http, so later
            // requests use it.
            var user = JsonConvert<UserResponse>.Create(response);
            _http.AuthToken = user.Token;
            return user;
        }

        public void ForgotPassword(string email)
        {
            var forgotPassword = new ForgotPassword { Email = email };
            var request = JsonConvert<ForgotPassword>.Create(forgotPassword);
            var response = _http.Post(string.Format("{0}/{1}", Server, "forgotpassword"), request);

            ValidateResponse(response);
        }

        public void DeleteAccount(string password)
        {
            // The password travels in the query string and is percent-escaped, so "a b&c" becomes
            // "a%20b%26c". A null password is replaced by an empty string first, because
            // Uri.EscapeDataString throws on null.
            var url = string.Format("{0}/{1}?password={2}", Server, "me", Uri.EscapeDataString(password ?? string.Empty));
            var response = _http.Delete(url);

            ValidateResponse(response);

            // The token is cleared only after the deletion has passed validation, so a failed
            // deletion leaves the session usable.
            _http.AuthToken = null;
        }


        public void SubscribeNewsletter()
        {
            var url = string.Format("{0}/{1}", Server, "me/newsletter");
            // The endpoint takes no payload, so an empty string body is posted.
            var request = new System.Net.Http.StringContent(string.Empty);
            var response = _http.Post(url, request);

            ValidateResponse(response);
        }

        public bool HasNewsletterSubscription()
        {
            var url = string.Format("{0}/{1}", Server, "me/newsletter");
            var response = _http.Get(url);

            // This call skips ValidateResponse, so no rate limit or status is published, and any
            // status other than 200 OK, errors included, reads as false instead of throwing.
            return response.StatusCode == System.Net.HttpStatusCode.OK;
        }

        /// <summary>
        /// The only asynchronous call here: the GET is awaited, and the rest of the work
        /// (validation and deserialization) runs after the await.
        /// </summary>
        public async System.Threading.Tasks.Task<QuotaLimit> FetchQuotaAsync()
        {
            var url = string.Format("{0}/me/quota", Server);
            var response = await _http.GetAsync(url);

            ValidateResponse(response);

            return DeserializeQuota(response);
        }
      
        /// <summary>
        /// Static and internal, so it needs no Client instance. Only a JsonSerializationException
        /// is turned into QuotaLimit.Default; any other exception propagates to the caller.
        /// </summary>
        internal static QuotaLimit DeserializeQuota(HttpResponseMessage response)
        {
            try
            {
                return JsonConvert<QuotaLimit>.Create(response);
            }
            catch (Newtonsoft.Json.JsonSerializationException)
            {
                // user doesn't belong to a live organization
                return QuotaLimit.Default;                
            }
        }

        public SubtaskResponse[] GetSubTasks(string taskId) 
        {
            // Same URL pattern as GetTasks(listId): the task id followed by "subtasks".
            var url = string.Format("{0}/{1}/{2}", Server, taskId, "subtasks");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<SubtaskResponse>.CreateArray(response);
        }

        public SubtaskResponse CreateSubTask(string taskId, Subtask subTask) 
        {
            var url = string.Format("{0}/{1}/{2}", Server, taskId, "subtasks");
            var request = JsonConvert<Subtask>.Create(subTask);
            var response = _http.Post(url, request);

            ValidateResponse(response);

            return JsonConvert<SubtaskResponse>.Create(response);
        }

        public SubtaskResponse ReadSubTask(string subTaskId) 
        {
            var url = string.Format("{0}/{1}", Server, subTaskId);
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<SubtaskResponse>.Create(response);
        }

        public SubtaskResponse UpdateSubTask(string subTaskId, Subtask subTask) 
        {
            var url = string.Format("{0}/{1}", Server, subTaskId);
            var request = JsonConvert<Subtask>.Create(subTask);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<SubtaskResponse>.Create(response);
        }

        public void DeleteSubTask(string subTaskId) 
        {
            this.Delete(subTaskId);
        }

        public ShareResponse[] GetShares()
        {
            var url = string.Format("{0}/{1}", Server, "me/shares");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<ShareResponse>.CreateArray(response);
        }

        public ShareResponse[] GetShares(string listId)
        {
            var url = string.Format("{0}/{1}/{2}", Server, listId, "shares");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<ShareResponse>.CreateArray(response);
        }

        public ShareResponse[] Share(string listId, Recipients recipients)
        {
            var url = string.Format("{0}/{1}/{2}", Server, listId, "shares");
            
            // The caller's recipients are copied into a new Recipients instance, and that copy is
            // what gets serialized and posted.
            var reps = new Recipients();
            reps.AddRange(recipients);
            var request = JsonConvert<Recipients>.Create(reps); 
            var response = _http.Post(url, request);
            
            ValidateResponse(response);

            // The response body is read as an array of shares, unlike the single-recipient
            // overload below, which reads a single object.
            return JsonConvert<ShareResponse>.CreateArray(response);
        }

        public ShareResponse Share(string listId, Recipient recipient)
        {
            var share = new Share { Recipient = recipient };
            var url = string.Format("{0}/{1}/{2}", Server, listId, "shares");
            var request = JsonConvert<Share>.Create(share);
            var response = _http.Post(url, request);
            
            ValidateResponse(response);

            return JsonConvert<ShareResponse>.Create(response);
        }

        public void UnShare(string shareId)
        {
            var url = string.Format("{0}/{1}", Server, shareId);
            var response = _http.Delete(url);

            ValidateResponse(response);
        }

        public ShareResponse AcceptShare(string shareId)
        {
            var url = string.Format("{0}/{1}", Server, shareId);
            // A default AcceptShare DTO forms the whole PUT body, so whatever its defaults are is
            // what the server receives.
            var acceptShare = new AcceptShare();
            var request = JsonConvert<AcceptShare>.Create(acceptShare);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<ShareResponse>.Create(response);
        }

        public void DeclineShare(string shareId)
        {
            // Declining is the same DELETE on the share id as UnShare.
            UnShare(shareId);
        }

        public Friend[] GetFriends()
        {
            var url = string.Format("{0}/{1}", Server, "me/friends");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<Friend>.CreateArray(response);
        }

        public Settings GetSettings()
        {
            var url = string.Format("{0}/{1}", Server, "me/settings");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<Settings>.Create(response);
        }

        public void UpdateSettings(Settings settings)
        {
            var url = string.Format("{0}/{1}", Server, "me/settings");
            var request = JsonConvert<Settings>.Create(settings);
            var response = _http.Put(url, request);

            ValidateResponse(response);
        }

        public ServiceResponse[] GetAllServices()
        {
            var url = string.Format("{0}/{1}", Server, "me/services");
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<ServiceResponse>.CreateArray(response);
        }

        public ServiceResponse ReadService(string serviceId)
        {
            var url = string.Format("{0}/{1}", Server, serviceId);
            var response = _http.Get(url);

            ValidateResponse(response);

            return JsonConvert<ServiceResponse>.Create(response);
        }

        public ServiceResponse CreateService(Service service)
        {
            var url = string.Format("{0}/{1}", Server, "me/services");
            var request = JsonConvert<Service>.Create(service);
            var response = _http.Post(url, request);

            ValidateResponse(response);

            return JsonConvert<ServiceResponse>.Create(response);
        }

        public ServiceResponse UpdateService(Service service)
        {
            // The service's own RemoteID becomes the URL id, so service must not be null.
            return UpdateService(service.RemoteID, service);
        }

        public ServiceResponse UpdateService(string serviceId, Service service)
        {
            var url = string.Format("{0}/{1}", Server, serviceId);
            var request = JsonConvert<Service>.Create(service);
            var response = _http.Put(url, request);

            ValidateResponse(response);

            return JsonConvert<ServiceResponse>.Create(response);
        }

        public void DeleteService(string serviceId)
        {
            var url = string.Format("{0}/{1}", Server, serviceId);
            var response = _http.Delete(url);

            ValidateResponse(response);
        }

        /// <summary>
        /// Batch Methods
        /// </summary>
        public Update FetchUpdates()
        {
            // The parameterless overload uses a default SinceBatch, while the overload below
            // builds one from the given LastFetched.
            return IssueFetchBatch(new SinceBatch());
        }
        public Update FetchUpdates(LastFetched lastFetched)
        {
            return IssueFetchBatch(new SinceBatch(lastFetched));
        }

        public BatchResponse Batch(Batch request)
        {
            // The checks run before any network traffic, in this order: null request, empty
            // operation list, then too many operations. If the maximum is N, N operations pass and
            // N + 1 throw an ArgumentException.
            if(request == null)
                throw new ArgumentNullException("request");

            if(request.Operations.Count == 0)
                throw new ArgumentException("request count is 0");

            if(Dto.Batch.Batch.MaximumAllowedOperations < request.Operations.Count)
                throw new ArgumentException(string.Format("request count exceeds the maximum allowed count of '{0}'", Dto.Batch.Batch.MaximumAllowedOperations));

            var requestJson = JsonConvert<Batch>.Create(request);
            var response = _http.Post(string.Format("{0}/{1}", Server, "batch"), requestJson);

            ValidateResponse(response);

            // Unlike the other calls, the body is read as a string and the calling thread blocks
            // on .Result until it arrives, then it is deserialized with the non-generic
            // JsonConvert.DeserializeObject.
            var json = response.Content.ReadAsStringAsync().Result;
            return JsonConvert.DeserializeObject<BatchResponse>(json);
        }

        public Update LoadListDependencies(string listId)
        {
            return IssueFetchBatch(new GetListDependenciesBatch(listId));
        }
        
        public Update InitialSync()
        {
            return IssueFetchBatch(new InitialSyncBatch());
        }

        /// <summary>
        /// Being generic, the method serializes the batch through JsonConvert&lt;TBatch&gt; using
        /// its concrete type. UpdateCreator then receives both the parsed response and the original
        /// batch to build the Update.
        /// </summary>
        private Update IssueFetchBatch<TBatch>(TBatch batch) where TBatch : Batch
        {
            var request = JsonConvert<TBatch>.Create(batch);
            var response = _http.Post(string.Format("{0}/{1}", Server, "batch"), request);

            ValidateResponse(response);

            var batchResponse = JsonConvert<BatchResponse>.Create(response);
            return UpdateCreator.CreateUpdate(batchResponse, batch);
        }

        /// <summary>
        /// EnsureValidResponse runs first, then the rate limit and client status are published, and
        /// EnsureSuccess runs last. So any response that passes the first check still reaches
        /// observers even when EnsureSuccess then throws.
        /// </summary>
        private void ValidateResponse(HttpResponseMessage response)
        {
            response.EnsureValidResponse();

            response.CheckRateLimit(rateLimit => this._rateLimits.OnNext(rateLimit));
            response.CheckClientStatus(s => this._clientStatus.OnNext(s));

            response.EnsureSuccess();
        }

        /// <summary>
        /// The null checks let Dispose run more than once without error. Once disposed, RateLimits
        /// and ClientStatus return null.
        /// </summary>
        public void Dispose()
        {
            if (null != _rateLimits) _rateLimits.Dispose();
            _rateLimits = null;

            if (null != _clientStatus) _clientStatus.Dispose();
            _clientStatus = null;
        }
    }
}
