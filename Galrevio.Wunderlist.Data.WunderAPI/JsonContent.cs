/*
 * Request content holding a JSON string, encoded as UTF-8 and typed application/json.
 */
using System.Net.Http;
using System.Text;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class JsonContent : StringContent
    {
        public JsonContent(string json) : base(json, Encoding.UTF8, "application/json")
        {
        }
    }
}
