/*
 * Runs the main tab screen. It watches connectivity and probes a reachability URL to show or
 * dismiss a no-connection dialog. It runs the consent flow, which downloads or reads stored
 * policies and opens the cookie, terms and service-alert modals one after another, and it sends
 * analytics for each tab. Messenger subscriptions made in the constructor feed tab and tab-bar
 * values into bindable properties, while modal-dismissed messages move the consent chain forward
 * through the _shouldShowTermsAndConditions and _shouldShowServiceAlert flags. Public static flags
 * such as ShouldSelectTabs hold state across all instances. _appService is assigned only by
 * EnsureServiceIsInitialized, reached through IsUserLoggedIn, so that call must come before any
 * other member that reads it.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

namespace QUAMELIN.MyParcelLive.Core.ViewModels
{
    public class MainViewModel : MvxViewModel
    {
        /// <summary>
        /// Backing field for ShouldClearBackStack; SetProperty raises a change notification only
        /// when the new value differs from the stored one.
        /// </summary>
        private bool _shouldClearBackStack;

        private readonly IDialogService _dialogService;

        private readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// Not set by the constructor; EnsureServiceIsInitialized is the only place it is assigned,
        /// so it stays null until IsUserLoggedIn has run.
        /// </summary>
        private IApplicationService _appService;
        /// <summary>
        /// Injected, but CreateTokenAsync resolves it again from the IoC container if it is null at
        /// that point.
        /// </summary>
        private IUserService _userService;

        private IMvxMainThreadAsyncDispatcher _dispatcher;

        private ILegalPolicyService _policyService;

        private readonly ITealiumManager _tealiumManager;

        /// <summary>
        /// Static, so it outlives any one instance: it becomes true once tab "1", "2" or "3" is
        /// tracked, and from then on tracking tab "0" also sends the track-button event.
        /// </summary>
        static bool _isTrackViewLaunched = false;

        public static bool ShouldRecreateTabs { get; set; }

        public static bool MoreViewVisible { get; set; }

        public static bool ShouldDisplayAccountConfirmationPopup { get; set; }

        public static bool ShouldDisplayAccountRecoveryPopup { get; set; }

        /// <summary>
        /// Set to true by the constructor, cleared while a policy download or the terms error
        /// dialog is in progress, and set back to true when that flow completes or the error is
        /// ignored.
        /// </summary>
        public static bool ShouldSelectTabs { get; set; }

        public bool ShouldClearBackStack
        {
            get => _shouldClearBackStack;
            set => SetProperty(ref _shouldClearBackStack, value);
        }

        private int _newTabIndex;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged, so a repeated
        /// ChangeTabMessage for the same tab still notifies the view.
        /// </summary>
        public int NewTabIndex
        {
            get => _newTabIndex;
            set
            {
                _newTabIndex = value;
                RaisePropertyChanged(() => NewTabIndex);
            }
        }

        private bool _shouldRefreshTabBar;
        public bool ShouldRefreshTabBar
        {
            get => _shouldRefreshTabBar;
            set
            {
                _shouldRefreshTabBar = value;
                RaisePropertyChanged(() => ShouldRefreshTabBar);
            }
        }

        /// <summary>
        /// Set during policy processing when the terms modal must follow the cookie modal;
        /// HandleCookiesDismissed reads it and clears it.
        /// </summary>
        bool _shouldShowTermsAndConditions;
        /// <summary>
        /// Set when a service alert must follow the cookie or terms modal; whichever dismissal
        /// handler opens the alert clears it, so the alert shows once.
        /// </summary>
        bool _shouldShowServiceAlert;

        /// <summary>
        /// The tokens are kept for the life of the view model because MvvmCross removes a
        /// subscription once its token is collected; these five fields keep the handlers active.
        /// </summary>
        MvxSubscriptionToken _tokenChangeTab;
        MvxSubscriptionToken _tokenRefreshTabBar;
        MvxSubscriptionToken _cookiesDismissed;
        MvxSubscriptionToken _termsAndConditionDismissed;
        MvxSubscriptionToken _tealiumConsentExpired;
        IMvxMessenger _messenger;

        /// <summary>
        /// _isOnline takes the plugin's state once at construction and is afterwards updated only
        /// by OnConnectivityChanged.
        /// </summary>
        private readonly IConnectivity _internetConnectivity = CrossConnectivity.Current;
        private bool _isOnline = CrossConnectivity.Current.IsConnected;
        /// <summary>
        /// Tab-change and tab-bar messages are handled on the publisher's thread, while the cookie,
        /// terms and consent-expiry messages are marshalled to the main thread, where their
        /// handlers navigate. The constructor also hooks ConnectivityChanged but does not resolve
        /// _appService.
        /// </summary>
        public MainViewModel(
            IDialogService dialogService,
            IMvxMessenger messenger,
            IMvxNavigationService navigationService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ILegalPolicyService policyService,
            ITealiumManager tealiumManager,
            IUserService userService
            )
        {
            _dialogService = dialogService;
            _navigationService = navigationService;
            _dispatcher = dispatcher;
            
            _tokenChangeTab = messenger.Subscribe<ChangeTabMessage>(HandleChangeTab);
            _tokenRefreshTabBar = messenger.Subscribe<RefreshTabBarMessage>(HandleRefreshTabBar);
            _cookiesDismissed = messenger.SubscribeOnMainThread<CookiesModalDismissedMessage>(HandleCookiesDismissed);
            _termsAndConditionDismissed = messenger.SubscribeOnMainThread<TermsAndConditionModalDismissedMessage>(HandleTermsAndConditionDismissed);
            _tealiumConsentExpired = messenger.SubscribeOnMainThread<TealiumConsentExpiredMessage>(HandleTealiumConsentExpiry);

            _internetConnectivity.ConnectivityChanged += OnConnectivityChanged;

            _policyService = policyService;
            _messenger = messenger;
            ShouldSelectTabs = true;
            _tealiumManager = tealiumManager;
            _userService = userService;
        }

        /// <summary>
        /// Shows the no-connection dialog when the device reports no network, or when it reports a
        /// network but the probe does not return 200 OK. Otherwise it dismisses that dialog if it
        /// is showing. It resolves its own dispatcher from the container instead of using the
        /// injected one.
        /// </summary>
        public async Task CheckForConnectivityAsync()
        {
            IMvxMainThreadAsyncDispatcher dispatcher = Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>();

            if (!_isOnline)
            {
                await DisplayNoInternetConnDialogAsync(dispatcher).ConfigureAwait(true);
            }
            else
            {
                // _isOnline is read again after this await. If a connectivity event sets it to
                // false in the meantime, neither branch below runs and the dialog is left as it
                // is.
                var isReachable = await IsHostReachable();

                if (_isOnline && !isReachable)
                {
                    await DisplayNoInternetConnDialogAsync(dispatcher).ConfigureAwait(true);
                }
                else if (_isOnline && isReachable)
                {
                    await dispatcher.ExecuteOnMainThreadAsync(() =>
                    {
                        // Checked first so that Dismiss is called only when the connection dialog
                        // is the one currently displayed.
                        if (_dialogService.IsInternetConnDialogDisplayed())
                        {
                            _dialogService.Dismiss();
                        }
                    }, true).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Requests a new token only when the application service says one is needed. An
        /// UnauthorisedException shows its message in the unauthorised dialog and any other
        /// exception shows the generic error, so failures of the check or of the token call do not
        /// propagate to the caller.
        /// </summary>
        public async Task CreateTokenAsync()
        {
            try
            {
                if (_appService.ShouldGenerateToken())
                {
                    if (_userService == null)
                    {
                        _userService = Mvx.IoCProvider.Resolve<IUserService>();
                    }
                    await _userService.CreateTokenAsync().ConfigureAwait(true);
                }
            }
            catch (UnauthorisedException ex)
            {
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message).ConfigureAwait(true);
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Returns true only for a 200 response from the configured probe URL. Error statuses make
        /// GetResponseAsync throw a WebException, which lands in the catch and gives false, and the
        /// explicit non-OK branch covers other statuses such as 204.
        /// </summary>
        private static async Task<bool> IsHostReachable()
        {
            if (WebRequest.Create(Configuration.AppConfig.ReachabilityProbeUrl) is HttpWebRequest request)
            {
                try
                {
                    request.Timeout = 5000;
                    var response = (HttpWebResponse)await request.GetResponseAsync();

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        response.Close();
                        return true;
                    }
                    else
                    {
                        response.Close();
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // Reached when WebRequest.Create does not produce an HTTP request, for example when
            // the URL has a non-http scheme.
            return false;
        }

        /// <summary>
        /// When a policy sync is due, the online download handles everything and the method stops.
        /// Otherwise the offline flow runs unless all five conditions hold: cookie preferences are
        /// set, terms are accepted, and no terms, cookie or service-alert update is pending. For
        /// example, with preferences set and terms accepted but CookiesUpdateAvailable true, the
        /// offline flow runs.
        /// </summary>
        public async Task ShowCookiesConsentAsync()
        {
            if (_appService.ShouldSyncPolicyAPI())
            {
                await DownloadCookiesPolicyAsync();
                return;
            }

            if (!(_appService.IsCookiesPreferencesSet && _appService.UserAcceptedTermsConditions() && !_appService.TermsAndConditionsUpdateAvailable && !_appService.CookiesUpdateAvailable && !_appService.ServiceAlertUpdateAvailable))
            {
                await PoliciesOfflineFlowAsync();
            }
        }

        /// <summary>
        /// Disables tab selection and shows the spinner, then downloads and saves the policies.
        /// Exactly one modal opens, in order of priority: cookies first, then terms or privacy,
        /// then a service alert. Any modals that must follow are queued through flags for the
        /// dismissal handlers. A null download, nothing to show for a user who has not accepted
        /// terms, or any exception goes to HandleErrorsAsync.
        /// </summary>
        public async Task DownloadCookiesPolicyAsync()
        {
            try
            {
                ShouldSelectTabs = false;
                SendMessage(true);
                var policiesDictionary = await _policyService.DownloadPoliciesAsync();
                // Stored before the null check, so the sync date is recorded even when the
                // download returned null.
                _appService.SetPolicyAPISyncDate();
                if (policiesDictionary == null)
                {
                    await HandleErrorsAsync();
                    return;
                }
                await _policyService.SavePoliciesAsync(policiesDictionary);
                // Treated as an error only when there is neither a cookie policy nor terms and the
                // user has never accepted terms. A user who has accepted terms falls through and
                // may still be shown a service alert.
                if (_policyService.CookiePolicy == null
                    && _policyService.TermsAndConditions == null
                    && !_appService.UserAcceptedTermsConditions())
                {
                    await HandleErrorsAsync();
                    return;
                }
                // The cookie modal opens now, and any terms or alert are queued for
                // HandleCookiesDismissed and HandleTermsAndConditionDismissed to open in turn.
                if (_policyService?.CookiePolicy != null)
                {
                    _appService.CookiesUpdateAvailable = true;
                    if (TermsAndConditionsAvailable())
                    {
                        _appService.TermsAndConditionsUpdateAvailable = true;
                        _shouldShowTermsAndConditions = true;
                    }
                    if (ServiceAlertAvailable())
                    {
                        _appService.ServiceAlertUpdateAvailable = true;
                        _shouldShowServiceAlert = true;
                    }
                    await DisplayCookieConsentModalAsync();
                }
                else if (TermsAndConditionsAvailable())
                {
                    //We need to update the terms and conditions
                    _appService.TermsAndConditionsUpdateAvailable = true;
                    if (ServiceAlertAvailable())
                    {
                        _appService.ServiceAlertUpdateAvailable = true;
                        _shouldShowServiceAlert = true;
                    }
                    // Only the alert is queued here, so HandleTermsAndConditionDismissed opens it
                    // after the terms modal closes.
                    await DisplayTermsAndConditionModalAsync();
                }
                else if (ServiceAlertAvailable())
                {
                    // With only an alert pending, it is opened directly, and neither
                    // ServiceAlertUpdateAvailable nor the alert flag is set.
                    await _navigationService.Navigate<ServiceAlertPopUpViewModel>();
                }
                // Restored only on the success path; the error paths leave spinner and tab state
                // to HandleErrorsAsync.
                ShouldSelectTabs = true;
                SendMessage(false);
            }
            catch (Exception)
            {
                await HandleErrorsAsync();
                return;
            }
        }

        /// <summary>
        /// Resolving _appService here is what lets the other members that read it work, so this
        /// call has to come before them.
        /// </summary>
        public bool IsUserLoggedIn()
        {
            EnsureServiceIsInitialized();
            return _appService.IsUserLoggedIn();
        }

        public bool UserAcceptedTermsConditions()
        {
            return _appService.UserAcceptedTermsConditions();
        }

        /// <summary>
        /// Takes a tab index as a string, "0" to "3", and records a screen view whose data depends
        /// on login state, plus a button event; any other string records nothing. Before another
        /// tab has been tracked, tab "0" records only the view.
        /// </summary>
        public void TrackTABViewsAndEvents(string screen)
        {
            switch(screen)
            {
                case "0":
                if(ProfileDataBroker.ISUserLoggedIn)
                {
                        _tealiumManager.TrackView("Track", TeliumTrackViewDictionary.TrackLoggedInUser);
                }
                else
                {
                    _tealiumManager.TrackView("Track",TeliumTrackViewDictionary.TrackGuest);
                }

                if(_isTrackViewLaunched)
                {
                    _tealiumManager.TrackEvent(TealiumEventName.TealiumTrackButtonEvent, TealiumTrackEventDictionary.TealiumTrackButton);
                }
                break;

                case "1":
                    _isTrackViewLaunched = true;
                if (ProfileDataBroker.ISUserLoggedIn)
                {
                    _tealiumManager.TrackView("SendAParcel", TeliumTrackViewDictionary.SendAParcelLoggedInUser);
                }
                else
                {
                    _tealiumManager.TrackView("SendAParcel", TeliumTrackViewDictionary.SendAParcelGuest);
                }
                    _tealiumManager.TrackEvent(TealiumEventName.TealiumSendButtonEvent, TealiumTrackEventDictionary.TealiumSendButton);
                    break;

                case "2":
                _isTrackViewLaunched = true;
                if (ProfileDataBroker.ISUserLoggedIn)
                {
                    _tealiumManager.TrackView("Profile", TeliumTrackViewDictionary.Profile);
                }
                else
                {
                    _tealiumManager.TrackView("RegisterProfile", TeliumTrackViewDictionary.RegisterProfile);
                }
                _tealiumManager.TrackEvent(TealiumEventName.TealiumProfileButtonEvent, TealiumTrackEventDictionary.TealiumProfileButton);
                break;

                case "3":
                _isTrackViewLaunched = true;
                if (ProfileDataBroker.ISUserLoggedIn)
                {
                    _tealiumManager.TrackView("More", TeliumTrackViewDictionary.MoreLoggedInUser);
                }
                else
                {
                    _tealiumManager.TrackView("More", TeliumTrackViewDictionary.MoreGuest);
                }

                    _tealiumManager.TrackEvent(TealiumEventName.TealiumMoreButtonEvent, TealiumTrackEventDictionary.TealiumMoreButton);
                break;
            }
        }

        /// <summary>
        /// For a logged-in user, fetches the profile and stores the email in ProfileDataBroker, or
        /// an empty string when the details or the email are null. Guests are skipped, and any
        /// exception is swallowed, so the previous value is kept. Because of ConfigureAwait(false),
        /// the assignment may run off the UI thread.
        /// </summary>
        public async Task UserEmail()
        {
            try
            {
                if (ProfileDataBroker.ISUserLoggedIn)
                {
                    var details = await _userService.GetUserDetailsAsync().ConfigureAwait(false);
                    if (details != null && details.Email != null)
                    {
                        ProfileDataBroker.UserEmail = details?.Email;
                    }
                    else
                    {
                        ProfileDataBroker.UserEmail = string.Empty;
                    }
                }

            }
            catch (Exception )
            {
            }
        }
       
        /// <summary>
        /// Records the same views as tab "0" in TrackTABViewsAndEvents, but it never sends the
        /// button event and never reads or sets _isTrackViewLaunched.
        /// </summary>
        public void TrackHomeView()
        {
            if (ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView("Track", TeliumTrackViewDictionary.TrackLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView("Track", TeliumTrackViewDictionary.TrackGuest);
            }
        }

        #region Private Methods
        /// <summary>
        /// The new state is stored before the check starts because the check reads _isOnline. The
        /// returned task is not awaited, so the handler returns at once.
        /// </summary>
        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            _isOnline = e.IsConnected;
            CheckForConnectivityAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Runs on the main thread and shows the buttonless dialog only if it is not already
        /// displayed, so repeated offline events do not stack dialogs.
        /// </summary>
        private Task DisplayNoInternetConnDialogAsync(IMvxMainThreadAsyncDispatcher dispatcher)
        {
            return dispatcher.ExecuteOnMainThreadAsync(() =>
            {
                if (!_dialogService.IsInternetConnDialogDisplayed())
                {
                    _dialogService.ShowDialogWithoutButtons(Strings.InternetConnectionModalTitle, Strings.InternetConnectionModalMessage);
                }
            }, true);
        }

        /// <summary>
        /// Resolves the application service from the IoC container on first use; later calls reuse
        /// the stored instance.
        /// </summary>
        private void EnsureServiceIsInitialized()
        {
            if (_appService == null)
            {
                _appService = Mvx.IoCProvider.Resolve<IApplicationService>();
            }
        }

        /// <summary>
        /// Runs on the publisher's thread, since this subscription was not made with
        /// SubscribeOnMainThread.
        /// </summary>
        private void HandleChangeTab(ChangeTabMessage message)
        {
            NewTabIndex = message.Content;
        }

        private void HandleRefreshTabBar(RefreshTabBarMessage message)
        {
            ShouldRefreshTabBar = message.Content;
        }

        /// <summary>
        /// A privacy policy alone is enough to count as a terms update.
        /// </summary>
        private bool TermsAndConditionsAvailable()
        {
            return _policyService.TermsAndConditions != null || _policyService.PrivacyPolicy != null;
        }

        private bool ServiceAlertAvailable()
        {
            return _policyService.ServiceAlert != null;
        }

        private Task DisplayCookieConsentModalAsync()
        {
            return _navigationService.Navigate<CookieConsentViewModel>();
        }
        private Task DisplayTermsAndConditionModalAsync()
        {
            return _navigationService.Navigate<TermsAndConditionsPopupViewModel>();
        }

        /// <summary>
        /// After the cookie modal closes, a queued terms modal opens first. Otherwise, a user who
        /// still has not accepted terms goes to the error flow, and one who has sees any queued
        /// service alert. An alert queued together with terms is left for
        /// HandleTermsAndConditionDismissed.
        /// </summary>
        private void HandleCookiesDismissed(CookiesModalDismissedMessage message)
        {
            if (_shouldShowTermsAndConditions)
            {
                _shouldShowTermsAndConditions = false;
                _navigationService.Navigate<TermsAndConditionsPopupViewModel>();
            }
            else
            {
                if (!_appService.UserAcceptedTermsConditions())
                {
                    HandleErrorsAsync();
                }
                else if (_shouldShowServiceAlert)
                {
                    _shouldShowServiceAlert = false;
                    _navigationService.Navigate<ServiceAlertPopUpViewModel>();
                }
            }
        }

        private void HandleTermsAndConditionDismissed(TermsAndConditionModalDismissedMessage message)
        {
            if (_shouldShowServiceAlert)
            {
                _shouldShowServiceAlert = false;
                _navigationService.Navigate<ServiceAlertPopUpViewModel>();
            }
        }

        /// <summary>
        /// Runs on the main thread. If terms were never accepted, tabs stay disabled, the spinner
        /// hides and a server-error dialog with Retry is shown. Only a true result restarts
        /// DownloadCookiesPolicyAsync, which can come back here, so a retry can repeat; false or
        /// null ends the flow with tabs disabled. If terms were accepted, the failure is ignored
        /// and the spinner and tabs are restored.
        /// </summary>
        private Task HandleErrorsAsync()
        {
            return _dispatcher.ExecuteOnMainThreadAsync(async () =>
            {
                if (!_appService.UserAcceptedTermsConditions())
                {
                    ShouldSelectTabs = false;
                    SendMessage(false);
                    var buttonPressed = await _dialogService.ShowAsync(Strings.ServerErrorName, Strings.TermsAndConditionsServerError, Strings.Retry).ConfigureAwait(true);
                    if (buttonPressed == true)
                    {
                        await DownloadCookiesPolicyAsync();
                    }
                }
                else
                {
                    SendMessage(false);
                    ShouldSelectTabs = true;
                }
            });
        }

        /// <summary>
        /// Publishes with this view model as sender; true shows the spinner and false hides it.
        /// </summary>
        private void SendMessage(bool shouldShow)
        {
            _messenger.Publish<ShowSpinnerMessage>(
            new ShowSpinnerMessage(this, shouldShow));
        }

        /// <summary>
        /// Uses the stored policies when a list exists. The cookie modal comes first if a cookie
        /// policy is stored and either an update is pending or no preferences are set, and terms
        /// are queued under the same rule. Otherwise terms open directly when stored and pending or
        /// not yet accepted. A user with no stored terms who has not accepted goes to the error
        /// flow. A null list falls back to the online download, any exception is swallowed, and
        /// this path never opens a service alert.
        /// </summary>
        private async Task PoliciesOfflineFlowAsync()
        {
            try
            {
                var policyList = await _policyService.GetAllPoliciesAsync();
                if (policyList != null)
                {
                    // A policy missing from the stored list is null here.
                    var policyCookies = policyList.FirstOrDefault(policy => policy.Name.Equals("CookiePolicy"));
                    var policyPrivacy = policyList.FirstOrDefault(policy => policy.Name.Equals("PrivacyPolicy"));
                    var policyTerms = policyList.FirstOrDefault(policy => policy.Name.Equals("TermsAndConditions"));
                    if (policyCookies != null && (_appService.CookiesUpdateAvailable || !_appService.IsCookiesPreferencesSet))
                    {
                        if (policyTerms != null && (_appService.TermsAndConditionsUpdateAvailable || !_appService.UserAcceptedTermsConditions()))
                        {
                            _shouldShowTermsAndConditions = true;
                        }
                        await DisplayCookieConsentModalAsync();
                    }
                    else if (policyTerms != null && (_appService.TermsAndConditionsUpdateAvailable || !_appService.UserAcceptedTermsConditions()))
                    {
                        await _navigationService.Navigate<TermsAndConditionsPopupViewModel>();
                    }
                    else if (policyTerms == null && !_appService.UserAcceptedTermsConditions())
                    {
                        await HandleErrorsAsync();
                    }
                }
                else
                {
                    await DownloadCookiesPolicyAsync();
                }
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Opens the cookie modal when consent expires; the navigation task is not awaited.
        /// </summary>
        private void HandleTealiumConsentExpiry(TealiumConsentExpiredMessage message)
        {
            DisplayCookieConsentModalAsync();
        }
        #endregion


    }
}
