// Stand-in for the JSON library (JSONObject, JSONArray, JSONConvert): real JSON, parsed and written by System.Text.Json. Values are string, long, double, bool, null, JSONObject or JSONArray; ToString of an object or array gives its JSON.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject : Dictionary<string, object>
{
    public override string ToString() { return JSONConvert.Write(this); }
}

public class JSONArray : List<object>
{
    public override string ToString() { return JSONConvert.Write(this); }
}

public static class JSONConvert
{
    static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static JSONObject DeserializeObject(string json) { return Read(json) as JSONObject; }
    public static JSONArray DeserializeArray(string json) { return Read(json) as JSONArray; }

    static object Read(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json)) return Value(doc.RootElement);
    }

    static object Value(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                JSONObject obj = new JSONObject();
                foreach (JsonProperty p in e.EnumerateObject()) obj[p.Name] = Value(p.Value);
                return obj;
            case JsonValueKind.Array:
                JSONArray arr = new JSONArray();
                foreach (JsonElement item in e.EnumerateArray()) arr.Add(Value(item));
                return arr;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    internal static string Write(object value) { return JsonSerializer.Serialize(value, Options); }
}
