// Stand-in for the JSONObject plug-in (a Unity JSON reader used by the auto tab's option lists):
// parses a JSON text and gives its array entries (ToList, Count), its fields by name, and a
// value's number (n) or string (str). Parsing is done with System.Text.Json.
using System.Collections.Generic;
using System.Text.Json.Nodes;

public class JSONObject
{
    private readonly JsonNode _node;

    public JSONObject(string text)
    {
        _node = string.IsNullOrEmpty(text) ? null : JsonNode.Parse(text);
    }

    private JSONObject(JsonNode node)
    {
        _node = node;
    }

    /// <summary>The entries of an array (empty for any other value).</summary>
    public List<JSONObject> ToList()
    {
        List<JSONObject> list = new List<JSONObject>();
        if (_node is JsonArray array)
        {
            foreach (JsonNode item in array)
                list.Add(new JSONObject(item));
        }
        return list;
    }

    /// <summary>How many entries an array or fields an object has.</summary>
    public int Count => _node is JsonArray array ? array.Count : _node is System.Text.Json.Nodes.JsonObject obj ? obj.Count : 0;

    /// <summary>The field of that name (an empty value when missing).</summary>
    public JSONObject this[string key] => new JSONObject(_node is System.Text.Json.Nodes.JsonObject obj && obj.TryGetPropertyValue(key, out JsonNode value) ? value : null);

    /// <summary>The value as a number (0 when it is none).</summary>
    public float n => _node is JsonValue value && value.TryGetValue(out double d) ? (float)d : 0f;

    /// <summary>The value as a string (null when it is none).</summary>
    public string str => _node is JsonValue value && value.TryGetValue(out string s) ? s : null;

    public override string ToString() => _node?.ToJsonString() ?? "null";
}
