// Stand-in for the SimpleJSON that comes with the App42 SDK: JObject.Parse and its string indexer,
// parsed by System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON {
	public class JObject {
		JsonNode node;

		public static JObject Parse(string json) {
			return new JObject { node = JsonNode.Parse(json) };
		}

		public string this[string key] { get { return (string)node[key]; } }
	}
}
