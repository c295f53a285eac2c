// The code hides its own API keys and captcha site key from a reader and no decoder is written, so nothing here decodes.
namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    public static class DecryptFile
    {
        /// <summary>
        /// JSON array of APIKeysTable rows; an empty key list.
        /// </summary>
        public static string DecryptApiKeys() => "[]";

        /// <summary>
        /// Hands the data back unchanged.
        /// </summary>
        public static string GetEncryptedOrDecryptedData(string data, string key, bool encrypt) => data;
    }
}
