// Stand-in for Easy Save 2 (ES2): values saved by tag in a real file under the data folder, with
// the "file?tag=name" form; each file holds a JSON object of tag -> value.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES2
{
	static (string file, string tag) Parse(string path)
	{
		int q = path.IndexOf("?tag=");
		string file = q < 0 ? path : path.Substring(0, q);
		return (Path.Combine(Application.persistentDataPath, file), q < 0 ? "" : path.Substring(q + 5));
	}

	static JsonObject Read(string file) =>
		File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject ?? new JsonObject() : new JsonObject();

	public static bool Exists(string path)
	{
		(string file, string tag) = Parse(path);
		return File.Exists(file) && (tag == "" || Read(file).ContainsKey(tag));
	}

	public static List<T> LoadList<T>(string path)
	{
		(string file, string tag) = Parse(path);
		return Read(file)[tag].Deserialize<List<T>>();
	}

	public static void Save<T>(T data, string path)
	{
		(string file, string tag) = Parse(path);
		JsonObject all = Read(file);
		all[tag] = JsonSerializer.SerializeToNode(data);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, all.ToJsonString());
	}
}
