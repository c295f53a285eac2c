/*
 * Builds the API key for a request by looking up four stored fragments, for the platform, version,
 * route and action, in a repository created once by the static constructor. It joins the fragments
 * in that order.
 */
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Repositories;

namespace QUAMELIN.MyParcelLive.Core.WebServices
{
    public static class AppCredentials
    {
        private static IAPIKeysRepository _apiKeyRepository;
        
        static AppCredentials ()
        {
            _apiKeyRepository = new APIKeysRepository ();
        }
        
        
        public static string GetAPISecret (string version, string route, string action)
        {
            return CreateAPIKey (version, route, action);
        }


        private static string CreateAPIKey (string version, string route, string action)
        {
            // Each lookup blocks on the async repository call, so the key is ready synchronously.
            // A failing lookup throws its own exception rather than an AggregateException.
            var platformPrefix = _apiKeyRepository.GetAsync (AppConfig.Platform.ToString ()).GetAwaiter ().GetResult (); 
            var apiVersion = _apiKeyRepository.GetAsync (version).GetAwaiter().GetResult ();
            var apiRoute = _apiKeyRepository.GetAsync (route).GetAwaiter().GetResult();
            var apiAction = _apiKeyRepository.GetAsync (action).GetAwaiter().GetResult();
            
            return platformPrefix + apiVersion + apiRoute + apiAction;
        }
    }
}
