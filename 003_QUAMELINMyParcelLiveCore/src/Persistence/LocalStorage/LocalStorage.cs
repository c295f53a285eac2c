/*
 * Wraps Xamarin.Essentials SecureStorage so callers see no exceptions from it: a failed read
 * returns null, and a failed write or removal is dropped without any signal.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace QUAMELIN.MyParcelLive.Core.Persistence.LocalStorage
{
    public static class LocalStorage
    {
        public static async Task<string> GetKeyAsync(string key)
        {
            try
            {
                return await SecureStorage.GetAsync(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Being async void, this returns to the caller before the write finishes and cannot be
        /// awaited, so a GetKeyAsync issued straight after may run before the value is stored.
        /// </summary>
        public static async void SetKeyAsync(string key, string value)
        {
            try
            {
                await SecureStorage.SetAsync(key, value);
            }
            catch (Exception)
            {
            }
        }

        public static void RemoveKeyFromStorage(string key)
        {
            try
            {
                SecureStorage.Remove(key);
            }
            catch (Exception)
            {
            }
        }
    }
}
