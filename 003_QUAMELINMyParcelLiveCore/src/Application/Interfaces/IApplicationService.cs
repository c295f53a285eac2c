/*
 * Declares app-wide flags and startup steps: database setup, migration check, data import, login
 * state, terms acceptance, onboarding and token generation. Only the three setup steps are async;
 * the rest are synchronous queries and setters.
 */
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IApplicationService
    {
        bool CookiesUpdateAvailable { get; set; }
        bool TermsAndConditionsUpdateAvailable { get; set; }
        bool IsCookiesPreferencesSet { get; set; }
        bool ServiceAlertUpdateAvailable { get; set; }
        bool SiteKeyDownloaded { get; set; }

        void SetPolicyAPISyncDate();
        bool ShouldSyncPolicyAPI();
        void AcceptTermsAndConditions();
        Task InitializeDbAsync();
        /// <summary>
        /// The caller passes in its login state, so that state must be known before this runs.
        /// </summary>
        Task CheckForMigrationAsync(bool isUserLoggedIn);
        Task ImportAppDataAsync();
        bool IsUserLoggedIn();
        void LoginUser();
        void LogOut();
        bool UserAcceptedTermsConditions();
        bool ShouldDisplayOnboarding();
        void MarkOnboardingAsSeen();
        bool ShouldGenerateToken();
    }
}
