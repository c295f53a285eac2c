/*
 * Holds the app's start-up state as CrossSettings key/value entries that persist between runs:
 * onboarding progress, login and terms flags, cookie and policy update flags, and the last policy
 * sync time. Onboarding slides are kept as one JSON list under a single key. The constructor
 * merges in any slides from OnboardingDetails.AllSlides that are not yet stored, and later calls
 * read, flag and rewrite that list. Database setup, migration and API key import are handed to the
 * repositories. Login and logout update both the stored flag and ProfileDataBroker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Settings;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    public class ApplicationService : IApplicationService
    {
        private readonly ISetupRepository _setupRepo;
        private readonly IApplicationSettingsRepository _appSettingsRepo;
        private readonly IAPIKeysRepository _apiKeyRepository;
              
        // Onboarding Slides
        private static List<OnboardingSlide> GetOnboardingSlides()
        {
            return JsonConvert.DeserializeObject<List<OnboardingSlide>>(
                CrossSettings.Current.GetValueOrDefault(OnboardingDetails.OnboardingSlidesKey, string.Empty));
        }

        // Logged In Status
        private static bool IsLoggedIn
        {
            // Each bool flag in this class reads false until it is first written, so before any
            // write the user counts as logged out, terms count as not accepted, and no update is
            // pending.
            get => CrossSettings.Current.GetValueOrDefault("IsUserLoggedIn", false);
            set => CrossSettings.Current.AddOrUpdateValue("IsUserLoggedIn", value);
        }

        // TermsAndConditions Policy Status
        private static bool TermsConditionsAccepted
        {
            get => CrossSettings.Current.GetValueOrDefault("TermsConditionsAccepted", false);
            set => CrossSettings.Current.AddOrUpdateValue("TermsConditionsAccepted", value);
        }
        
        // Performance cookies accepted status
        private bool PerformanceCookiesAccepted
        {
            get => CrossSettings.Current.GetValueOrDefault("PerformanceCookiesAccepted", false);
            set => CrossSettings.Current.AddOrUpdateValue("PerformanceCookiesAccepted", value);
        }
        
        // Marketing cookies accepted status
        private bool MarketingCookiesAccepted
        {
            get => CrossSettings.Current.GetValueOrDefault("MarketingCookiesAccepted", false);
            set => CrossSettings.Current.AddOrUpdateValue("MarketingCookiesAccepted", value);
        }
        
        // Policy API Sync Date
        private DateTime LastPolicyAPISyncDate
        {
            // DateTime.MinValue is returned when nothing is stored, so the first
            // ShouldSyncPolicyAPI check sees an earlier day and asks for a sync.
            get => CrossSettings.Current.GetValueOrDefault("LastPolicyAPISyncDate", DateTime.MinValue);
            set => CrossSettings.Current.AddOrUpdateValue("LastPolicyAPISyncDate", value);
        }
    
        // Cookies policy update status
        public bool CookiesUpdateAvailable
        {
            get => CrossSettings.Current.GetValueOrDefault("CookiesUpdateAvailable", false);
            set => CrossSettings.Current.AddOrUpdateValue("CookiesUpdateAvailable", value);
        }
        
        // Terms and conditions update status
        public bool TermsAndConditionsUpdateAvailable
        {
            get => CrossSettings.Current.GetValueOrDefault("TermsAndConditionsUpdateAvailable", false);
            set => CrossSettings.Current.AddOrUpdateValue("TermsAndConditionsUpdateAvailable", value);
        }
        
        // Cookies preferences set status
        public bool IsCookiesPreferencesSet
        {
            get => CrossSettings.Current.GetValueOrDefault("IsCookiesPreferencesSet", false);
            set => CrossSettings.Current.AddOrUpdateValue("IsCookiesPreferencesSet", value);
        }

        public bool ServiceAlertUpdateAvailable
        {
            get => CrossSettings.Current.GetValueOrDefault("ServiceAlertUpdateAvailable", false);
            set => CrossSettings.Current.AddOrUpdateValue("ServiceAlertUpdateAvailable", value);
        }

        /// <summary>
        /// LegalPolicyService sets this when a downloaded config entry has Html; while it is false,
        /// ShouldSyncPolicyAPI returns true on every call.
        /// </summary>
        public bool SiteKeyDownloaded
        {
            get => CrossSettings.Current.GetValueOrDefault("SiteKeyDownloaded", false);
            set => CrossSettings.Current.AddOrUpdateValue("SiteKeyDownloaded", value);
        }

        #region Constructor

        public ApplicationService(ISetupRepository setupRepo, IApplicationSettingsRepository appSettingsRepo, IAPIKeysRepository apiKeysRepository)
        {
            _setupRepo = setupRepo;
            _appSettingsRepo = appSettingsRepo;
            _apiKeyRepository = apiKeysRepository;
            // Runs on every construction, so slides added to OnboardingDetails.AllSlides since an
            // earlier run are appended, while stored slides keep their seen state.
            SetupOnboardingSlides();
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Retrieves the onboarding slides from local storage and checks if any has not been seen yet.
        /// </summary>
        /// <returns> true if at least one onboarding slide has not been seen, otherwise false. </returns>
        public bool ShouldDisplayOnboarding()
        {
            var slides = GetOnboardingSlides();
            return slides != null && slides.Any(slide => !slide.IsDisplayed);
        }

        public void MarkOnboardingAsSeen()
        {
            var slides = GetOnboardingSlides();
            foreach (var slide in slides)
                slide.IsDisplayed = true;

            // The whole list overwrites the stored value, after which ShouldDisplayOnboarding
            // returns false.
            var updatedSlidesStr = JsonConvert.SerializeObject(slides);
            CrossSettings.Current.AddOrUpdateValue(OnboardingDetails.OnboardingSlidesKey, updatedSlidesStr);
        }

        public Task InitializeDbAsync()
        {
            return _setupRepo.InitializeAsync();
        }

        public Task CheckForMigrationAsync(bool isUserLoggedIn)
        {
            return _setupRepo.CheckForMigrationAsync(isUserLoggedIn);
        }

        public async Task ImportAppDataAsync()
        {
            // The decrypted text is a JSON array of APIKeysTable rows that replaces every stored
            // key.
            var apiKeys = JsonConvert.DeserializeObject<IEnumerable<Persistence.Models.APIKeysTable>>(DecryptFile.DecryptApiKeys());
            await _apiKeyRepository.ReplaceAllAsync(apiKeys)
                .ConfigureAwait(false);
        }

        public bool UserAcceptedTermsConditions()
        {
            return TermsConditionsAccepted;
        }

        public bool IsUserLoggedIn()
        {
            return IsLoggedIn;
        }

        public void LoginUser()
        {
            // Sets the persisted flag read by IsUserLoggedIn and ProfileDataBroker's flag
            // together; LogOut clears both and also the stored email.
            IsLoggedIn = true;
            ProfileDataBroker.ISUserLoggedIn = true;
        }

        public void AcceptTermsAndConditions()
        {
            // Accepting also clears a pending terms update.
            TermsAndConditionsUpdateAvailable = false;
            TermsConditionsAccepted = true;
        }

        public void LogOut()
        {
            IsLoggedIn = false;
            ProfileDataBroker.ISUserLoggedIn = false;
            ProfileDataBroker.UserEmail = string.Empty;
        }

        public bool ShouldGenerateToken()
        {
            // Blocks on the settings read, and copies the token's string form into
            // ProfileDataBroker.UserId on every call, whether or not a token exists.
            var userToken = _appSettingsRepo.GetAsync<Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
            ProfileDataBroker.UserId = userToken.ToString();
            return userToken == Guid.Empty;
        }

        public bool ShouldSyncPolicyAPI()
        {
            var latestSyncUtc = LastPolicyAPISyncDate;
            // At most one sync per calendar day, unless the config entry has never been
            // downloaded, then every call. The stored value is UTC and is compared with today's
            // UTC date.
            return latestSyncUtc.Date < DateTime.UtcNow.Date || SiteKeyDownloaded == false;
        }

        /// <summary>
        /// With a sync stored at 23:50 UTC, a check at 00:10 UTC the next day returns true, while a
        /// check at 23:59 the same day returns false unless SiteKeyDownloaded is false.
        /// </summary>
        public void SetPolicyAPISyncDate()
        {
            LastPolicyAPISyncDate = DateTime.UtcNow;
        }
        #endregion

        #region Helper-Methods

        /// <summary>
        /// With nothing stored, the full OnboardingDetails.AllSlides list is written; otherwise
        /// only slides whose SlideId is not yet stored are added.
        /// </summary>
        private static void SetupOnboardingSlides()
        {
            var existingSlides = GetOnboardingSlides();
            var updatedSlides = Enumerable.Empty<OnboardingSlide>();

            if (existingSlides == null || !existingSlides.Any())
            {
                updatedSlides = OnboardingDetails.AllSlides;
            }
            else
            {
                // Matching is by SlideId only, so a stored slide keeps its saved IsDisplayed value
                // even if its definition in AllSlides has changed.
                var newSlides = OnboardingDetails.AllSlides.Where(slide =>
                    !existingSlides.Exists(existingSlide => existingSlide.SlideId == slide.SlideId));

                if (newSlides.Any())
                {
                    // Stored slides come first, followed by the new ones in AllSlides order.
                    updatedSlides = existingSlides.Union(newSlides);
                }
            }

            // updatedSlides stays empty when every slide is already stored or AllSlides is empty,
            // and in that case the setting is not rewritten.
            if (!updatedSlides.Any())
                return;

            var updatedSlidesStr = JsonConvert.SerializeObject(updatedSlides);
            CrossSettings.Current.AddOrUpdateValue(OnboardingDetails.OnboardingSlidesKey, updatedSlidesStr);
        }

        #endregion
    }
}
