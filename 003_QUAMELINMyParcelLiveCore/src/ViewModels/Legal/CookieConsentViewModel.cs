/*
 * Drives a two-step cookie consent screen. The first view offers accept all, reject all, or a
 * switch to a preferences view with separate accept and reject choices for performance and
 * marketing cookies. Accept all and reject all apply consent through ITealiumManager at once,
 * while saving preferences first requires both categories to be decided. Each completing path
 * marks preferences as set, clears CookiesUpdateAvailable on IApplicationService and then calls
 * Close, which either returns to the More screen or publishes a dismissal message. The cookie
 * policy can also be opened in an in-app web view.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public class CookieConsentViewModel: MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IApplicationService _applicationService;
        private readonly ILegalPolicyService _policyService;
        private readonly IMvxMessenger _messenger;
        private readonly ITealiumManager _tealiumManager;

        /// <summary>
        /// Per-category choice; both start as Unattend and become Accept or Reject only through the
        /// four accept and reject handlers.
        /// </summary>
        private CookieStatus _performanceCookieStatus;
        private CookieStatus _marketingCookieStatus;
        private CookieStatus _rejectAll;
        /// <summary>
        /// Checked states for the paired accept and reject buttons; each handler sets one to true
        /// and its partner to the opposite, so a pair is never both checked.
        /// </summary>
        private bool _performanceBtnChecked;
        private bool _performanceRejectBtnChecked;
        private bool _marketingBtnChecked;
        private bool _marketingRejectBtnChecked;
        private bool _showErrorMessage;
        private bool _showConsentView;
        private bool _showPreferenceView;
        private bool _showSpinner;

        public bool ShowConsentView
        {
            get => _showConsentView;
            set => SetProperty(ref _showConsentView, value);
        }

        public bool ShowPreferencesView
        {
            get => _showPreferenceView;
            set => SetProperty(ref _showPreferenceView, value);
        }

        public CookieStatus PerformanceCookieAccepted
        {
            get => _performanceCookieStatus;
            set => SetProperty(ref _performanceCookieStatus, value);
        }

        public CookieStatus MarketingCookieAccepted
        {
            get => _marketingCookieStatus;
            set => SetProperty(ref _marketingCookieStatus, value);
        }

        public CookieStatus RejectCookies
        {
            get => _rejectAll;
            set=> SetProperty(ref _rejectAll, value);
        }

        public bool PerformanceBtnChecked
        {
            get => _performanceBtnChecked;
            set => SetProperty(ref _performanceBtnChecked, value);
        }

        public bool PerformanceRejectBtnChecked
        {
            get => _performanceRejectBtnChecked;
            set => SetProperty(ref _performanceRejectBtnChecked, value);
        }

        public bool MarketingBtnChecked
        {
            get => _marketingBtnChecked;
            set => SetProperty(ref _marketingBtnChecked, value);
        }

        public bool MarketingRejectBtnChecked
        {
            get => _marketingRejectBtnChecked;
            set => SetProperty(ref _marketingRejectBtnChecked, value);
        }

        public bool ShowErrorMessage
        {
            get => _showErrorMessage;
            set => SetProperty(ref _showErrorMessage, value);
        }

        public bool ShowSpinner
        {
            get => _showSpinner;
            set => SetProperty(ref _showSpinner, value);
        }

        /// <summary>
        /// Each read of a command property builds a new command object around the same handler.
        /// </summary>
        public IMvxCommand PreferenceCommand =>
            new MvxCommand(ShowPreferenceView);
        public IMvxCommand AcceptPerformanceCommand =>
            new MvxCommand(AcceptPerformanceCookies);
        public IMvxCommand RejectPerformanceCommand =>
            new MvxCommand(RejectPerformanceCookies);
        public IMvxCommand AcceptMarketingCommand =>
            new MvxCommand(AcceptMarketingCookies);
        public IMvxCommand RejectMarketingCommand =>
            new MvxCommand(RejectMarketingCookies);
        public IMvxCommand ShowAlertCommand =>
            new MvxCommand(ShowAlertIfRequired);
        public IMvxAsyncCommand SavePrefCommand =>
            new MvxAsyncCommand(SavePreferences);
        public IMvxAsyncCommand AcceptAllCommand =>
            new MvxAsyncCommand(AcceptAllCookies);
        public IMvxAsyncCommand LaunchCookiePolicyCommand =>
            new MvxAsyncCommand(LaunchCookiePolicy);
        public IMvxAsyncCommand RejectAllCommand =>
            new MvxAsyncCommand(RejectAllCookies);

        public CookieConsentViewModel(IMvxNavigationService navigationService, 
            IApplicationService applicationService,
            ILegalPolicyService policyService,
            IMvxMessenger messenger,
            ITealiumManager tealiumManager)
        {
            _applicationService = applicationService;
            _navigationService = navigationService;
            _policyService = policyService;
            _messenger = messenger;
            _tealiumManager = tealiumManager;
            InitializeUIFlags();
        }

        /// <summary>
        /// True while either category is undecided; for example, Performance Accept with Marketing
        /// Unattend gives true.
        /// </summary>
        private bool ShouldShowError => PerformanceCookieAccepted == CookieStatus.Unattend ||
                                        MarketingCookieAccepted == CookieStatus.Unattend;

        private void InitializeUIFlags()
        {
            ShowConsentView = true;
            // Derived from the flag just set, so the preferences view starts hidden and the two
            // views start as opposites.
            ShowPreferencesView = !_showConsentView;
            ShowErrorMessage = false;
            PerformanceCookieAccepted = CookieStatus.Unattend;
            MarketingCookieAccepted = CookieStatus.Unattend;
        }
        private async Task AcceptAllCookies()
        {
            // The error flag is computed from the current choices but does not stop the accept;
            // full consent is granted whatever the per-category statuses are.
            ShowErrorMessage = ShouldShowError;
            _tealiumManager.GrantFullConsent();
            // The same two flags are set identically by accept all, reject all and a successful
            // save.
            _applicationService.IsCookiesPreferencesSet = true;
            _applicationService.CookiesUpdateAvailable = false;
            await Close();
        }

        private void ShowPreferenceView()
        {
            ShowConsentView = false;
            ShowPreferencesView = true;
        }

        private void AcceptPerformanceCookies()
        {
            PerformanceBtnChecked = true;
            PerformanceRejectBtnChecked = !PerformanceBtnChecked;
            // Written to the backing field, so no change notification is raised for
            // PerformanceCookieAccepted; SavePreferences still sees the new value through the
            // getter.
            _performanceCookieStatus = CookieStatus.Accept;
            // Any single choice hides the error, even while the other category is still undecided.
            ShowErrorMessage = false;
        }

        private void RejectPerformanceCookies()
        {
            PerformanceRejectBtnChecked = true;
            PerformanceBtnChecked = !PerformanceRejectBtnChecked;
            // As in AcceptPerformanceCookies, the backing field is written without a change
            // notification.
            _performanceCookieStatus = CookieStatus.Reject;
            ShowErrorMessage = false;
        }

        private void AcceptMarketingCookies()
        {
            MarketingBtnChecked = true;
            MarketingRejectBtnChecked = !MarketingBtnChecked;
            // Backing field written directly, as in the performance handlers.
            _marketingCookieStatus = CookieStatus.Accept;
            ShowErrorMessage = false;
        }

        private void RejectMarketingCookies()
        {
            MarketingRejectBtnChecked = true;
            MarketingBtnChecked = !MarketingRejectBtnChecked;
            // Backing field written directly, as in the other three handlers.
            _marketingCookieStatus = CookieStatus.Reject;
            ShowErrorMessage = false;
        }

        private async Task SavePreferences()
        {
            // Both categories must be decided before anything is saved; for example, Performance
            // Reject with Marketing Unattend shows the error and leaves the screen open.
            if (PerformanceCookieAccepted != CookieStatus.Unattend
                 && MarketingCookieAccepted != CookieStatus.Unattend)
            {
                ShowErrorMessage = false;
                // Passes the backing fields, which hold the statuses set by the accept and reject
                // handlers.
                _tealiumManager.SavePreferences(_performanceCookieStatus, _marketingCookieStatus);
                _applicationService.IsCookiesPreferencesSet = true;
                _applicationService.CookiesUpdateAvailable = false;
                await Close();
            }
            else
            {
                ShowErrorMessage = true;
            }
        }

        private async Task LaunchCookiePolicy()
        {
            try
            {
                ShowSpinner = true;

                // Uses the policy the service already holds when there is one; otherwise it passes
                // a policy carrying only the name "CookiePolicy" with its other arguments null.
                if (_policyService.CookiePolicy != null)
                {
                    await NavigateToCookiesPolicy(_policyService.CookiePolicy);
                }
                else
                {
                    await NavigateToCookiesPolicy(new LegalPolicy(null, "CookiePolicy", null));
                }

                // The spinner goes off once navigation completes; on any exception the catch does
                // the same and the exception goes no further.
                ShowSpinner = false;
            }
            catch
            {
                ShowSpinner = false;
            }
        }

        private Task NavigateToCookiesPolicy(LegalPolicy policy) =>
            _navigationService.Navigate<InAppWebViewModel, LegalPolicy>(policy);

        private void ShowAlertIfRequired()
        {
            // Sets the error flag to match ShouldShowError, so it can hide the error as well as
            // show it.
            ShowErrorMessage = ShouldShowError;
        }

        private async Task Close()
        {
            // On iOS with the More screen visible, the More view model is navigated to before this
            // one closes, and this branch publishes no CookiesModalDismissedMessage.
            if(AppConfig.Platform == PlatformOS.iOS && MainViewModel.MoreViewVisible)
            {
                await _navigationService.Navigate<MoreViewModel>();

                await _navigationService.Close(this);
            }
            else
            {
                await _navigationService.Close(this);
                // Published after the close completes, so subscribers run once the modal is gone.
                _messenger.Publish(new CookiesModalDismissedMessage(this));
            }
        }

        public bool UserAcceptedTermsConditions()
        {
            return _applicationService.UserAcceptedTermsConditions();
        }

        private async Task RejectAllCookies()
        {
            ShowErrorMessage = ShouldShowError;
            // Declines consent as a whole, regardless of any per-category choices already made.
            _tealiumManager.DeclineConsent();
            _applicationService.IsCookiesPreferencesSet = true;
            _applicationService.CookiesUpdateAvailable = false;
            await Close();
        }
    }
}
