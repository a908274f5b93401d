// Game server stand-in: its catalogue (catalog.json) of start values, heroes and stages, read at start.
// Values stay as the file has them: objects as Dictionary<string, object>, arrays as List<object>, numbers as strings.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

public class Catalog
{
	public Dictionary<string, object> root;
	public List<Dictionary<string, object>> heroes;
	public Dictionary<string, List<Dictionary<string, object>>> stageGroups = new Dictionary<string, List<Dictionary<string, object>>>();

	public static Catalog Load(string path)
	{
		Catalog c = new Catalog();
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
			c.root = (Dictionary<string, object>)Plain(doc.RootElement);
		c.heroes = ((List<object>)c.root["heroes"]).Cast<Dictionary<string, object>>().ToList();
		foreach (KeyValuePair<string, object> g in (Dictionary<string, object>)c.root["stage_groups"])
			c.stageGroups[g.Key] = ((List<object>)g.Value).Cast<Dictionary<string, object>>().ToList();
		return c;
	}

	public string Text(string key) { return (string)root[key]; }
	public string Text(string section, string key) { return (string)((Dictionary<string, object>)root[section])[key]; }
	public Dictionary<string, object> Section(string section) { return (Dictionary<string, object>)root[section]; }
	public IEnumerable<Dictionary<string, object>> Stages { get { return stageGroups.Values.SelectMany(s => s); } }

	static object Plain(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value));
			case JsonValueKind.Array: return e.EnumerateArray().Select(Plain).ToList();
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetRawText();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}

	// A deep copy, so an answer built from the catalogue never changes it.
	public static object Copy(object v)
	{
		if (v is Dictionary<string, object> d) return d.ToDictionary(p => p.Key, p => Copy(p.Value));
		if (v is List<object> l) return l.Select(Copy).ToList();
		return v;
	}

	// Numbers go out as invariant text ("1.2", "16").
	public static string Num(double v) { return v.ToString("0.####", CultureInfo.InvariantCulture); }
	public static double Parse(object v) { double d; return double.TryParse(v as string, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; }
}
