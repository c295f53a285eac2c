// Stand-in for Plugin.Settings (Xam.Plugins.Settings): values kept in a JSON file beside the app's
// databases, in the user's documents folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    public class FileSettings : ISettings
    {
        private static readonly object Lock = new object();

        private static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "settings.json");

        /// <summary>
        /// fileName is ignored here, so every key shares one file, whereas the plugin keeps a
        /// separate store for each file name.
        /// </summary>
        public string GetValueOrDefault(string key, string defaultValue, string fileName = null) =>
            Read().TryGetValue(key, out var value) ? value : defaultValue;

        public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) =>
            Read().TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;

        public DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null) =>
            Read().TryGetValue(key, out var value) ? DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) : defaultValue;

        public bool AddOrUpdateValue(string key, string value, string fileName = null) => Write(key, value);

        public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Write(key, value.ToString());

        public bool AddOrUpdateValue(string key, DateTime value, string fileName = null) =>
            Write(key, value.ToString("o", CultureInfo.InvariantCulture));

        private static Dictionary<string, string> Read()
        {
            lock (Lock)
                return File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
        }

        private static bool Write(string key, string value)
        {
            lock (Lock)
            {
                var values = Read();
                values[key] = value;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
                return true;
            }
        }
    }
}

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Only the string, bool and DateTime overloads; the plugin's interface also has other value
    /// types and Remove, Clear and Contains.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
        bool AddOrUpdateValue(string key, DateTime value, string fileName = null);
    }
}
