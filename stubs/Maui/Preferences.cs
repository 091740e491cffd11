// Stand-in for Microsoft.Maui.Essentials' Preferences (Microsoft.Maui.Storage), whose NuGet build throws on
// plain net10.0. Values are kept in preferences.json in the app data folder (FileSystem.AppDataDirectory).
using System.Text.Json.Nodes;

namespace Microsoft.Maui.Storage
{
    public static class Preferences
    {
        private static readonly object fileLock = new object();

        private static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.json");

        public static bool Get(string key, bool defaultValue)
        {
            lock (fileLock)
            {
                JsonNode value = Load()[key];
                return value == null ? defaultValue : value.GetValue<bool>();
            }
        }

        public static void Set(string key, bool value)
        {
            lock (fileLock)
            {
                JsonObject all = Load();
                all[key] = value;
                File.WriteAllText(FilePath, all.ToJsonString());
            }
        }

        private static JsonObject Load()
        {
            return File.Exists(FilePath) ? (JsonObject)JsonNode.Parse(File.ReadAllText(FilePath)) : new JsonObject();
        }
    }
}
