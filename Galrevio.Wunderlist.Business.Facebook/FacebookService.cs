/*
 * Runs a Facebook OAuth sign-in and ties it to the app's account. ProcessFacebookUrl reads the
 * browser callback, and FetchDetails loads the user's id, name and email. Then it either logs in
 * through ILoginService, when no auth token is stored, or links the Facebook service to the
 * current account through IClient. Results of login, connect and disconnect go out as
 * FacebookConnectResponse subclasses on one Subject, mostly from thread-pool continuations. The
 * access token and profile fields are mutable state set by the callback path, so Connect and
 * FetchFriends need a successful ProcessFacebookUrl first.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reactive.Subjects;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Facebook;
using Newtonsoft.Json;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Sync;
using Galrevio.Wunderlist.Data.WunderAPI;

namespace Galrevio.Wunderlist.Business.Facebook
{
    public sealed class FacebookService : IFacebookService, IDisposable
    {
        /// <summary>
        /// One channel for every outcome; it is not readonly because Dispose sets it to null.
        /// </summary>
        private Subject<FacebookConnectResponse> _subject;
        private readonly ILoginService _loginService;
        private readonly FriendsResponseHandler _friendsHandler;
        private readonly FacebookClient _facebook;
        private readonly IClient _client;
        private readonly Entities.User _user;
        /// <summary>
        /// Set by FetchDetails and read later by Connect, the login attempt, friend paging and the
        /// picture URL.
        /// </summary>
        private string _accessToken;
        private string _facebookUserId;
        private string _facebookName;
        private string _facebookEmail;

        /// <summary>
        /// No scheduler is applied, so subscribers get events on whichever thread the continuation
        /// ran on.
        /// </summary>
        public IObservable<FacebookConnectResponse> ConnectResponse
        {
            get { return _subject; }
        }

        public FacebookService(IRestClientProvider clientProvider, ISettingsProvider settings, ILoginService loginService, FriendsResponseHandler friendsHandler)
        {
            _loginService = loginService;
            _friendsHandler = friendsHandler;
            _user = settings.User;
            _subject = new Subject<FacebookConnectResponse>();
            _facebook = new FacebookClient(FacebookContext.AppId);
            _client = clientProvider.WunderClient;
        }

        public Uri LoginUrl
        {
            get
            {
                return CreateLoginUrl(FacebookContext.AppId, FacebookContext.ExtendedPermissions);
            }
        }

        /// <summary>
        /// With response_type "token", the access token comes back in the redirect URL, which
        /// TryParseOAuthCallbackUrl later reads.
        /// </summary>
        private Uri CreateLoginUrl(string appId, string extendedPermissions)
        {
            dynamic parameters = new ExpandoObject();
            parameters.client_id = appId;
            parameters.redirect_uri = "https://www.tasks.example/content/blog/97-announcing-the-winner-of-our-kindle-fire-hdx/01@2x.jpg";
            parameters.response_type = "token";

            // A blank or whitespace permission string leaves scope off the request entirely.
            if (!String.IsNullOrWhiteSpace(extendedPermissions))
            {
                parameters.scope = extendedPermissions;
            }

            return _facebook.GetLoginUrl(parameters);
        }

        /// <summary>
        /// Returns null for a URL that is not an OAuth callback or carries an unrecognised error,
        /// true once the details fetch has started, and false only for "access_denied".
        /// </summary>
        public bool? ProcessFacebookUrl(Uri navigatedUri)
        {
            FacebookOAuthResult oAuthResult;

            if (!_facebook.TryParseOAuthCallbackUrl(navigatedUri, out oAuthResult))
            {
                return null;
            }

            if (oAuthResult.IsSuccess)
            {
                // The fetch is fire-and-forget, so true means the fetch has started; the final
                // outcome arrives later on ConnectResponse.
                FetchDetails(oAuthResult.AccessToken);
                return true;
            }
            else
            {
                // "access_denied" is the standard OAuth error code for a user who refuses the
                // request.
                if (oAuthResult.Error == "access_denied")
                {
                    return false;
                }
                else 
                {
                    return null;
                }
            }

        }

        private void FetchDetails(String accessToken)
        {
            this._accessToken = accessToken;
   
              dynamic parameters = new ExpandoObject();
              parameters.access_token = accessToken;
              parameters.fields = "id,name,email";

              // The two continuations are filtered by completion state, so a cancelled task runs
              // neither and publishes no event.
              Task<object> task = _facebook.GetTaskAsync("me", parameters);
              task.ContinueWith(OnFetchDetailsSuccess, TaskContinuationOptions.OnlyOnRanToCompletion);
              task.ContinueWith(OnFetchDetailsFailed, TaskContinuationOptions.OnlyOnFaulted);
        }

        public void Connect()
        {
            // The profile fields and token are captured at call time; before OnFetchDetailsSuccess
            // has run they are still null.
            var service = new Galrevio.Wunderlist.Data.WunderAPI.Dto.FacebookService(_facebookName, _accessToken, _facebookUserId);
            Task.Factory.StartNew(() => Connect(service));
        }

        private void Connect(Galrevio.Wunderlist.Data.WunderAPI.Dto.FacebookService service)
        {
            try
            {
                // CreateService runs synchronously on a pool thread, and FacebookConnected is set
                // only if it returns without throwing.
                _client.CreateService(service);
                _user.FacebookConnected = true;
                _subject.OnNext(new FacebookLoginSuccess(_facebookName, _facebookEmail));
            }
            catch (Exception ex)
            {
                _subject.OnNext(new FacebookLoginFailed(ex));
            }
        }

        void OnFetchDetailsSuccess(Task<object> task)
        {
            dynamic result = task.Result;
            _facebookUserId = result.id;
            _facebookName = result.name;
            _facebookEmail = result.email;

            // With no stored AuthToken, it signs in using the Facebook token; otherwise it links
            // Facebook to the account already signed in.
            if (String.IsNullOrEmpty(_user.AuthToken))
            {
                Task.Factory.StartNew(TryLoginToWunderlist);
            }
            else
            {
                Connect();
            }
        }

        private void TryLoginToWunderlist()
        {
            try
            {
                // Reading Result blocks this pool thread, and a faulted login surfaces as
                // AggregateException. The catch turns every such failure into
                // FacebookLoginWithoutWunderlistUser, not FacebookLoginFailed.
                var result = _loginService.LoginWithFacebook(_accessToken).Result;
                _subject.OnNext(new FacebookLoginSuccess(result.Name, result.Email));
            }
            catch (Exception ex)
            {
                OnWunderlistLoginFailed(ex);
            }
        }

        private void OnWunderlistLoginFailed(Exception ex)
        {
            var imageUrl = string.Format("https://graph.facebook.com/{0}/picture?type={1}&access_token={2}", _facebookUserId, "square", _accessToken);
            _subject.OnNext(new FacebookLoginWithoutWunderlistUser(ex, _facebookName, _facebookEmail, imageUrl));
        }

        void OnFetchDetailsFailed(Task<object> task)
        {
            var exception = task.Exception;
            // Flatten merges nested AggregateExceptions into one level so subscribers see the
            // inner causes directly.
            if (exception != null)
                exception = exception.Flatten();
            _subject.OnNext(new FacebookLoginFailed(exception));
        }

        public void FetchFriends()
        {
            // Starts at the relative Graph path; later pages use the absolute URLs taken from
            // paging.next.
            FetchFriends("me/friends");
        }

        private void FetchFriends(string address)
        {
            dynamic parameters = new ExpandoObject();
            parameters.access_token = _accessToken;
            parameters.fields = "id,name,picture";

            Task<object> task = _facebook.GetTaskAsync(address, parameters);
            task.ContinueWithAndLogErrors(OnFetchFriendsSuccess);
        }

        private void OnFetchFriendsSuccess(Task<object> task)
        {
            dynamic result = task.Result;
            ProcessFriendsResult(result);
        }

        private void ProcessFriendsResult(dynamic result)
        {
            var data = (JsonArray)result.data;
            // Each JSON element is turned back into text and deserialized by Json.NET. The
            // DataMember names on Friend map the lowercase keys to its properties.
            var friends = data.Select(friend => JsonConvert.DeserializeObject<Friend>(friend.ToString())).ToList();
            // Each page's friends are stored before the next page is requested, so the handler
            // sees pages in order.
            StoreFriends(friends);

            dynamic paging = result.paging;

            var paginationResult = JsonConvert.DeserializeObject<Paging>(paging.ToString());

            // An empty or missing next link ends the chain. Otherwise the next page is fetched,
            // and each completed page queues at most one more request.
            if (!String.IsNullOrEmpty(paginationResult.Next))
            {
                FetchFriends(paginationResult.Next);
            }
        }

        private void StoreFriends(IEnumerable<Friend> friends)
        {
            foreach (var friend in friends)
            {
                StoreFriend(friend);
            }
        }

        private void StoreFriend(Friend friend)
        {
            // Follows the Graph payload shape picture.data.url through the nested Picture and Data
            // classes.
            var url = friend.Picture.Data.Url;
            var clientFriend = new Entities.FacebookFriend(friend.Name, friend.ID);
            _friendsHandler.StoreFriend(clientFriend, url);
        }

        public void Disconnect()
        {
            // The service list is fetched on a pool thread, and a fault is reported as
            // FacebookDisconnectFailed without deleting anything.
            Task.Factory.StartNew(() => _client.GetAllServices())
                .ContinueWith(t =>
                {
                    if (t.IsFaulted)
                    {
                        HandleDisconnectError(t.Exception);
                        return;
                    }
                    var services = t.Result;

                    foreach (var service in services)
                    {
                        // Only the first service with provider type "facebook" is deleted. If none
                        // matches, no event is published at all.
                        if (service.ProviderType == "facebook")
                        {
                            DisconnectService(service.ID);
                            break;
                        }
                    }
                });
        }

        private void DisconnectService(string id)
        {
            Task.Factory.StartNew(() => _client.DeleteService(id)).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    HandleDisconnectError(t.Exception);
                    return;
                }

                // The flag is cleared only after DeleteService returns without a fault.
                _user.FacebookConnected = false;
                _subject.OnNext(new FacebookDisconnectSuccess());
            });
        }

        private void HandleDisconnectError(AggregateException ex)
        {
            // Flatten gives subscribers one level of inner exceptions; the null check lets a
            // missing exception pass through as null.
            if (ex != null)
                ex = ex.Flatten();

            _subject.OnNext(new FacebookDisconnectFailed(ex));
        }

        public void Dispose()
        {
            // The null check makes repeated Dispose calls harmless.
            if (_subject != null)
            {
                _subject.Dispose();
            }
            _subject = null;
        }

        [DataContract]
        public class Data
        {
            /// <summary>
            /// The key must match the payload text exactly; if it does not match, IsSilhoutte stays
            /// false.
            /// </summary>
            [DataMember(Name = "is_silhoutte")]
            public bool IsSilhoutte { get; set; }

            [DataMember(Name = "url")]
            public string Url { get; set; }
        }

        [DataContract]
        public class Picture
        {
            [DataMember(Name = "data")]
            public Data Data { get; set; }
        }

        [DataContract]
        public class Friend
        {
            [DataMember(Name = "id")]
            public string ID { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }

            [DataMember(Name = "picture")]
            public Picture Picture { get; set; }
        }

        [DataContract]
        public class Paging
        {
            /// <summary>
            /// Holds the absolute URL of the next page, which FetchFriends passes straight to
            /// GetTaskAsync.
            /// </summary>
            [DataMember(Name = "next")]
            public string Next { get; set; }

            [DataMember(Name = "previous")]
            public string Previous { get; set; }
        }
    }
}
