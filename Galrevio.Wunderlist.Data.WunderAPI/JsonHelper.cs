using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public static class JsonHelper
    {
        /// <summary>
        /// Flattens nested objects into one level, e.g. {"a":{"b":1}} becomes "a/b" -&gt; 1.
        /// </summary>
        public static Dictionary<string, object> CreateDictionary(JToken raw)
        {
            var dictionary = raw.ToObject<Dictionary<string, object>>();
            // Keys are copied first because the loop adds and removes entries, which would break
            // enumeration of the live key collection.
            List<string> keys = new List<string>(dictionary.Keys); // items are possibly modified

            foreach (var key in keys)
            {
                object item = dictionary[key];

                if (item is JObject)
                {
                    // any embedded dictionaries are flattened into the result dictionary using slash separation
                    var subDictionary = CreateDictionary(item as JObject);
                    foreach (var subitem in subDictionary)
                    {
                        // Add throws if a flattened key such as "a/b" already exists as a literal
                        // top-level key.
                        dictionary.Add(string.Format("{0}/{1}", key, subitem.Key), subitem.Value);
                    }

                    // and we can get rid of things like 'data': {}
                    dictionary.Remove(key);
                }
            }

            return dictionary;
        }
    }
}
