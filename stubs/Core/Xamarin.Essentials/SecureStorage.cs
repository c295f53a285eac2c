// Stand-in for Xamarin.Essentials' SecureStorage: values kept in a JSON file beside the app's
// databases, in the user's documents folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly object Lock = new object();

        private static string FilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "securestorage.json");

        public static Task<string> GetAsync(string key) =>
            Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);

        /// <summary>
        /// Kept as plain, unencrypted JSON rather than in the platform key store, and a null value
        /// is stored here, where the library throws.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            Update(values => values[key] = value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            var removed = false;
            Update(values => removed = values.Remove(key));
            return removed;
        }

        private static Dictionary<string, string> Read()
        {
            lock (Lock)
                return File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
        }

        private static void Update(Action<Dictionary<string, string>> change)
        {
            lock (Lock)
            {
                var values = Read();
                change(values);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }
    }
}
