using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

namespace CMiniJSON
{
	/// <summary>
	/// Reads JSON text into plain objects: an object becomes Dictionary&lt;string, object&gt; with its keys
	/// in file order, an array List&lt;object&gt;, a string string, a whole number long, any other number
	/// double, true/false bool and null null. Text that is not JSON gives null.
	/// </summary>
	public static class Json
	{
		static readonly JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true };

		public static object Deserialize(string json)
		{
			if (json == null) {
				return null;
			}

			// A byte order mark in front of the text is not part of the JSON.
			json = json.TrimStart('\uFEFF');

			try {
				using (JsonDocument doc = JsonDocument.Parse(json, options)) {
					return ToObject(doc.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		static object ToObject(JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> table = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject()) {
					// A repeated key keeps its last value.
					table[property.Name] = ToObject(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				List<object> array = new List<object>();
				foreach (JsonElement item in element.EnumerateArray()) {
					array.Add(ToObject(item));
				}
				return array;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long whole;
				if (element.TryGetInt64(out whole)) {
					return whole;
				}
				double number;
				if (element.TryGetDouble(out number)) {
					return number;
				}
				// Too large for a double: read as infinity, as double.Parse does.
				return double.Parse(element.GetRawText(), System.Globalization.CultureInfo.InvariantCulture);
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
