/*
 * Decodes a batch response into an Update by pairing the response results with the request
 * operations by position. CreateUpdate checks that the counts match. For each pair it asks the
 * operation for its OperationType, builds a typed section from the body and the fingerprint
 * header, and stores that section in the matching Update property. Array bodies become ListSection
 * items through Json.NET's ToObject; user and settings bodies become single ItemSections.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    static public class UpdateCreator
    {
        /// <summary>
        /// Positional pairing needs equal lengths. For example, 9 results for SinceBatch's 9
        /// operations pass, while 8 results throw ArgumentException before any section is built.
        /// </summary>
        static private void EnsureResponseCountMatchesRequestCount(BatchResponse response, Batch request)
        {
            var responseCount = response.Results.Length;
            var requestCount = request.Operations.Count;
            
            if (responseCount != requestCount)
                throw new ArgumentException(string.Format("Response results count ({0}) does not match request operations count ({1})!", responseCount, requestCount));
        }

        /// <summary>
        /// Starts from an Update with empty sections, so types that were not requested stay empty.
        /// If two operations share a type, the later result replaces the earlier one. An operation
        /// whose type has no case below makes the whole call throw.
        /// </summary>
        static public Update CreateUpdate(this BatchResponse response, Batch request)
        {
            EnsureResponseCountMatchesRequestCount(response, request);

            var update = new Update();

            for (var i = 0; i < response.Results.Length; i++)
            {
                var responseItem = response.Results[i];

                var requestItem = request.Operations[i];

                var section = CreateSection(responseItem, requestItem.GetOperationType());

                AggregateSection(update, section, requestItem.GetOperationType());
            }

            return update;
        }


        static private ISection CreateSection(BatchResponseItem responseItem, OperationType operationType)
        {
            // Enum.IsDefined rejects numbers cast to the enum outside its members; a defined
            // member with no case here still reaches the default branch.
            if (!Enum.IsDefined(typeof(OperationType), operationType))
                throw new ArgumentException("Operation type is not in the enumeration of supported operations!", "operationType");
            
            // The fingerprint header is read for every type, but the item sections built below do
            // not keep it.
            var fingerprint = responseItem.Headers.Fingerprint;
            var body = responseItem.Body;
            switch (operationType) {
                case OperationType.GetLists:
                    return CreateSection<ListResponse>(fingerprint, body);
                case OperationType.GetTasks:
                    return CreateSection<TaskResponse>(fingerprint, body);
                case OperationType.GetShares:
                    return CreateSection<ShareResponse>(fingerprint, body);
                case OperationType.GetFriends:
                    return CreateSection<FriendResponse>(fingerprint, body);
                case OperationType.GetServices:
                    return CreateSection<ServiceResponse>(fingerprint, body);
                case OperationType.GetReminders:
                    return CreateSection<ReminderResponse>(fingerprint, body);
                case OperationType.GetEvents:
                    return CreateSection<EventResponse>(fingerprint, body);
                case OperationType.GetUser:
                    return CreateItemSection<UserResponse>(body);
                case OperationType.GetSettings:
                    return CreateItemSection<Settings>(body);
                default:
                    throw new ArgumentException("Operation type is not supported by this deserialization!", "operationType");
            }

        }

        static private void AggregateSection(this Update update, ISection section, OperationType operationType)
        {
            if (!Enum.IsDefined(typeof(OperationType), operationType))
                throw new ArgumentException("Operation type is not in the enumeration of supported operations!", "operationType");
            
            // Each cast must match the section type that CreateSection builds for the same
            // OperationType, so the two switches have to change together; a mismatch throws
            // InvalidCastException.
            switch (operationType) {
                case OperationType.GetLists:
                    update.Lists = (ListSection<ListResponse>)section;
                    break;
                case OperationType.GetTasks:
                    update.Tasks = (ListSection<TaskResponse>)section;
                    break;
                case OperationType.GetShares:
                    update.Shares = (ListSection<ShareResponse>)section;
                    break;
                case OperationType.GetFriends:
                    update.Friends = (ListSection<FriendResponse>)section;
                    break;
                case OperationType.GetServices:
                    update.Services = (ListSection<ServiceResponse>)section;
                    break;
                case OperationType.GetReminders:
                    update.Reminders = (ListSection<ReminderResponse>)section;
                    break;
                case OperationType.GetEvents:
                    update.Events = (ListSection<EventResponse>)section;
                    break;
                case OperationType.GetUser:
                    update.User = (ItemSection<UserResponse>)section;
                    break;
                case OperationType.GetSettings:
                    update.Settings = (ItemSection<Settings>)section;
                    break;
                default:
                    throw new ArgumentException("Operation type is not supported by this deserialization!", "operationType");
            }

        }

        /// <summary>
        /// A body that is not a JArray, including null or a JObject, gives an empty section with no
        /// fingerprint, so its LastFetched entry ends up null.
        /// </summary>
        static private ListSection<T> CreateSection<T>(string fingerprint, object body)
        {
            var jArray = body as JArray;
            if (jArray == null)
                return new ListSection<T>();
            return CreateSection<T>(fingerprint, jArray);
        }

        static private ItemSection<T> CreateItemSection<T>(object body)
        {
            if (body is JArray)
                throw new ArgumentException("Extracting a single item from a JArray is not supported!", "body");
            // A null or non-JToken body becomes null through the as cast, and the ToObject call in
            // Create then throws NullReferenceException.
            return new ItemSection<T>(Create<T>(body as JToken));
        }

        /// <summary>
        /// Converts the children in array order; for example, a three-element array gives a section
        /// of three T values with the header fingerprint.
        /// </summary>
        static private ListSection<T> CreateSection<T>(string fingerprint, JArray body)
        {
            var result = new ListSection<T>()
                {
                    Fingerprint = fingerprint,
                };

            foreach (var child in body.Children())
            {
                result.Add(Create<T>(child));
            }

            return result;
        }

        static private T Create<T>(JToken token)
        {
            // Json.NET honours DataContract and DataMember attributes, so for the response types
            // in this namespace the JSON keys map through their DataMember names.
            return token.ToObject<T>();
        }
    }
}
