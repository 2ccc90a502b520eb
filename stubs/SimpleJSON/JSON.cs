// Stand-in for the SimpleJSON library: the parsing is handed on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode
	{
		public readonly JsonNode node;

		public JSONNode (JsonNode node)
		{
			this.node = node;
		}
	}

	public static class JSON
	{
		public static JSONNode Parse (string text) => new JSONNode (JsonNode.Parse (text));
	}
}
