using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Reads and writes the configuration files as JSON through Json.NET; public fields map to the
/// keys of the same names.
/// </summary>
public static class JsonBase
{
    public static T DeserializeFromJson<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    public static void SerializeToJson<T>(string path, T obj)
    {
        File.WriteAllText(path, JsonConvert.SerializeObject(obj, Formatting.Indented));
    }
}
