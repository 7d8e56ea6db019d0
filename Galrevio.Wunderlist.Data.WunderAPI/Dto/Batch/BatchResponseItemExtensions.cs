/*
 * Turns a raw batch response body, as Json.NET left it, into typed objects. ToConcreteBody returns
 * DtoResponse instances, null and strings as they are. It maps each element of a JArray back
 * through itself, and it picks a response class for a JObject from its "type" field. Any other
 * kind of body throws ArgumentException.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    static public class BatchResponseItemExtensions
    {
        public static object ToConcreteBody(this object body)
        {
            if (body is DtoResponse)
                return body;
            
            if (body == null)
                return null;
            
            if (body is string)
                return body;

            // A JArray becomes an object[] whose elements go back through the public overload, so
            // nested arrays and objects convert the same way.
            if (body is JArray)
                return ToConcreteBody(body as JArray);

            // JObject and JArray both derive from JContainer, so they must be tested before it;
            // with the order reversed, every array and object would reach the overload that
            // throws.
            if (body is JObject)
                return ToConcreteBody(body as JObject);

            if (body is JContainer)
                return ToConcreteBody(body as JContainer);

            throw new ArgumentException(string.Format("Deserializing the body instance does not support '{0}' at the moment!", body.GetType()));
        }

        private static object[] ToConcreteBody(JArray jArray)
        {
            var results = jArray.Children().Select(ToConcreteBody).ToArray();
            return results;
        }

        private static object ToConcreteBody(JObject jObject)
        {
            // A missing "type" key gives null here, which yields an empty DtoResponse. The matches
            // below ignore case, so "task" and "TASK" both give TaskResponse. User and Event
            // bodies are not read; they come back as new, empty instances, and an unlisted type
            // throws NotImplementedException.
            var type = jObject.Value<string>("type");
            if (type == null)
                return new DtoResponse();

            if (type.Equals("Task", StringComparison.OrdinalIgnoreCase))
                return jObject.ToObject<TaskResponse>();

            if (type.Equals("List", StringComparison.OrdinalIgnoreCase))
                return jObject.ToObject<ListResponse>();

            if (type.Equals("Subtask", StringComparison.OrdinalIgnoreCase))
                return jObject.ToObject<SubtaskResponse>();

            if (type.Equals("Service", StringComparison.OrdinalIgnoreCase))
                return jObject.ToObject<ServiceResponse>();

            if (type.Equals("Reminder", StringComparison.OrdinalIgnoreCase))
                return jObject.ToObject<ReminderResponse>();

            if (type.Equals("User", StringComparison.OrdinalIgnoreCase))
                return new DtoResponse();

            if (type.Equals("Event", StringComparison.OrdinalIgnoreCase))
                return new EventResponse();
            
            throw new NotImplementedException(string.Format("Type '{0}' is not supported!", type));
        }

        private static object ToConcreteBody(JContainer jContainer)
        {
            throw new ArgumentException("Converting from a JContainer is not supported at the moment!");
        }
    }
}
