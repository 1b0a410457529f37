// Stands in for SimpleJSON's JSONNode: a parsed JSON value; the parsing is handed on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonNode _node;

		JSONNode(JsonNode node) { _node = node; }

		public static JSONNode Parse(string aJSON) { return new JSONNode(JsonNode.Parse(aJSON)); }

		public JSONNode this[string key] { get { return new JSONNode(_node is JsonObject ? _node[key] : null); } }

		public string Value
		{
			get
			{
				if (!(_node is JsonValue)) return "";
				return _node.GetValueKind() == JsonValueKind.String ? _node.GetValue<string>() : _node.ToJsonString();
			}
		}
	}
}
