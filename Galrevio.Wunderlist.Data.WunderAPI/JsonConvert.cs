/*
 * Generic helpers around Newtonsoft.Json. They turn a model into JSON HttpContent and turn
 * response bodies or strings back into T or T[]. The HttpResponseMessage overloads copy the
 * content into a MemoryStream while blocking, rewind it, read it as text and deserialize. The
 * string overloads deserialize directly, and the Async variants run deserialization on the thread
 * pool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class JsonConvert<T> where T : class
    {
        public static HttpContent Create(T model)
        {
            string json = JsonConvert.SerializeObject(model);
            return new JsonContent(json);
        }

        public static T Create(HttpResponseMessage msg)
        {
            Type type = typeof(T);

            using (var memory = new MemoryStream())
            {
                Task task = msg.Content.CopyToAsync(memory);
                // Blocks until the body is fully buffered so the method stays synchronous; a
                // failed copy surfaces from Wait as an AggregateException.
                task.Wait();

                // Rewinds the stream, because the copy leaves the position at the end and the
                // reader would otherwise read nothing.
                memory.Seek(0, SeekOrigin.Begin);

                using (var reader = new StreamReader(memory))
                {
                    string json = reader.ReadToEnd();

                    object result = JsonConvert.DeserializeObject(json, type);
                    // If the JSON is the literal null, the as cast yields null instead of
                    // throwing.
                    return result as T;
                }
            }
        }

        public static T Create(string json)
        {
            // Blocks on CreateAsync. A null or empty string throws ArgumentNullException directly,
            // because CreateAsync checks before starting a task; parse errors arrive wrapped in
            // AggregateException.
            var result = CreateAsync(json).Result;

            return result;
        }

        public static T[] CreateArray(HttpResponseMessage msg)
        {
            // Deserializes as List<T> and copies it to an array. A JSON null body makes the cast
            // null, which raises NullReferenceException.
            Type type = typeof(List<T>);

            using (var memory = new MemoryStream())
            {
                Task task = msg.Content.CopyToAsync(memory);
                task.Wait();

                memory.Seek(0, SeekOrigin.Begin);

                using (var reader = new StreamReader(memory))
                {
                    string json = reader.ReadToEnd();

                    var items = JsonConvert.DeserializeObject(json, type) as List<T>;
                    if (items == null)
                    {
                        throw new NullReferenceException("items");
                    }
                    return items.ToArray();
                }
            }
        }

        public static T[] CreateArray(string json)
        {
            Type type = typeof(List<T>);

            var items = JsonConvert.DeserializeObject(json, type) as List<T>;
            if (items == null)
            {
                throw new NullReferenceException("items");
            }

            return items.ToArray();
        }

        public static Task<T> CreateAsync(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                throw new ArgumentNullException("json");
            }
            
            return Task.Run(() => JsonConvert.DeserializeObject<T>(json));
        }

        public static Task<object> CreateArrayAsync(string json)
        {
            // Unlike the other array helpers, this one returns the T[] typed as object, so callers
            // must cast the result.
            Type type = typeof(T[]);

            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();

            if (string.IsNullOrEmpty(json))
            {
                throw new ArgumentNullException("json");
            }
            
            return Task.Run(() => JsonConvert.DeserializeObject(json, type, jsonSettings));
        }
    }
}
