// Stand-in for the Facebook SDK for .NET (FacebookClient, FacebookOAuthResult, JsonObject,
// JsonArray), which no registry here serves. It holds only what the project's code calls and
// reaches no server: the Graph API answers come from the graph its caller sets in
// FacebookClient.Graph (FacebookGraph and FacebookUser are the stand-in's own).
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Facebook
{
    /// <summary>
    /// The people the stand-in answers about. Address is the base of the login dialog and of the
    /// paging addresses; friends come PageSize to a page.
    /// </summary>
    public sealed class FacebookGraph
    {
        public Uri Address { get; set; }
        public int PageSize { get; set; }
        public List<FacebookUser> Users { get; } = new List<FacebookUser>();
    }

    /// <summary>
    /// A person of the graph; AccessToken is the token that reads the graph as this person.
    /// </summary>
    public sealed class FacebookUser
    {
        public string AccessToken { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string PictureUrl { get; set; }
        public List<FacebookUser> Friends { get; } = new List<FacebookUser>();
    }

    public class FacebookOAuthResult
    {
        internal FacebookOAuthResult(string accessToken, string error)
        {
            AccessToken = accessToken;
            Error = error;
        }

        public bool IsSuccess { get { return Error == null; } }
        public string AccessToken { get; private set; }
        public string Error { get; private set; }
    }

    /// <summary>
    /// A Graph API object; its members are read through dynamic and ToString gives its JSON.
    /// </summary>
    public class JsonObject : DynamicObject
    {
        private readonly Dictionary<string, object> _members = new Dictionary<string, object>();

        public object this[string name]
        {
            set { _members[name] = value; }
        }

        public override IEnumerable<string> GetDynamicMemberNames() { return _members.Keys; }

        public override bool TryGetMember(GetMemberBinder binder, out object result) { return _members.TryGetValue(binder.Name, out result); }

        public override string ToString() { return JsonConvert.SerializeObject(this); }
    }

    public class JsonArray : List<object>
    {
        public override string ToString() { return JsonConvert.SerializeObject(this); }
    }

    public class FacebookClient
    {
        private readonly string _accessToken;

        public FacebookClient(string accessToken)
        {
            _accessToken = accessToken;
        }

        /// <summary>
        /// What every client answers from; set by the caller.
        /// </summary>
        public static FacebookGraph Graph { get; set; }

        public Uri GetLoginUrl(object parameters)
        {
            var query = ((IDictionary<string, object>)parameters).Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value)));
            return new Uri(Graph.Address, "dialog/oauth?" + string.Join("&", query));
        }

        /// <summary>
        /// A callback carries access_token or error in its fragment (response_type=token) or query;
        /// any other address is not a callback.
        /// </summary>
        public bool TryParseOAuthCallbackUrl(Uri url, out FacebookOAuthResult result)
        {
            var values = Parse(url.Fragment.TrimStart('#') + "&" + url.Query.TrimStart('?'));
            string token, error;
            values.TryGetValue("access_token", out token);
            values.TryGetValue("error", out error);
            result = token != null || error != null ? new FacebookOAuthResult(token, error) : null;
            return result != null;
        }

        /// <summary>
        /// GET of "me" or "me/friends" (or a paging address), as the user whose token is given.
        /// </summary>
        public Task<object> GetTaskAsync(string path, object parameters)
        {
            var values = ((IDictionary<string, object>)parameters).ToDictionary(p => p.Key, p => Convert.ToString(p.Value));
            return Task.Run(() => Get(path, values));
        }

        private object Get(string path, Dictionary<string, string> values)
        {
            path = path.Replace(Graph.Address.ToString(), "");
            string token, offsetText;
            int at = path.IndexOf('?');
            var offset = at >= 0 && Parse(path.Substring(at + 1)).TryGetValue("offset", out offsetText) ? int.Parse(offsetText) : 0;
            path = at >= 0 ? path.Substring(0, at) : path;
            var me = Graph.Users.FirstOrDefault(u => u.AccessToken == (values.TryGetValue("access_token", out token) ? token : _accessToken));
            if (me == null)
                throw new InvalidOperationException("Invalid OAuth access token.");
            if (path == "me")
                return new JsonObject { ["id"] = me.Id, ["name"] = me.Name, ["email"] = me.Email };
            if (path != "me/friends")
                throw new InvalidOperationException("Unknown path " + path);
            var data = new JsonArray();
            data.AddRange(me.Friends.Skip(offset).Take(Graph.PageSize).Select(f => new JsonObject
            {
                ["id"] = f.Id, ["name"] = f.Name, ["picture"] = new JsonObject { ["data"] = new JsonObject { ["url"] = f.PictureUrl } }
            }));
            var paging = new JsonObject();
            if (offset + Graph.PageSize < me.Friends.Count)
            {
                paging["next"] = new Uri(Graph.Address, "me/friends?offset=" + (offset + Graph.PageSize)).ToString();
            }
            return new JsonObject { ["data"] = data, ["paging"] = paging };
        }

        private static Dictionary<string, string> Parse(string query)
        {
            return query.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
                .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
        }
    }
}
