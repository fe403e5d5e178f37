// Stand-in for the host platform's JSON types: a dictionary and a list that print as JSON text.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace Kingdee.BOS.JSON
{
    public class JSONObject : Dictionary<string, object>
    {
        internal static readonly JsonSerializerOptions Options = new() { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };

        public override string ToString() => JsonSerializer.Serialize(this, Options);
    }

    public class JSONArray : List<object>
    {
        public JSONArray() { }

        public JSONArray(IEnumerable<object> items) : base(items) { }

        public override string ToString() => JsonSerializer.Serialize(this, JSONObject.Options);
    }
}
