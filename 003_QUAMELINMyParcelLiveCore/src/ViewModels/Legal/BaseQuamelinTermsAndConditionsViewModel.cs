/*
 * Abstract base for a terms-and-conditions screen. On construction it loads the terms HTML into a
 * bindable property while a spinner flag is raised. It takes the legal policy service's cached
 * copy first and fetches one otherwise. Commands let the user accept the terms, open the privacy
 * policy in an in-app web view, route links tapped inside the HTML, or go back. Each time the view
 * appears, a page view is tracked with either the logged-in or the guest dictionary.
 */
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Resources;
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public abstract class BaseQuamelinTermsAndConditionsViewModel : MvxViewModel
    {
        private readonly IApplicationService _applicationService;
        private readonly ILegalPolicyService _policyService;
        private LegalPolicy _legalPolicy;
        private string _termsAndConditions;
        private bool _showSpinner;
        private readonly ITealiumManager _tealiumManager;
        protected readonly IMvxNavigationService NavigationService;

        public string TermsAndConditions
        {
            get => _termsAndConditions;
            set => SetProperty(ref _termsAndConditions, value);
        }

        public bool ShowSpinner
        {
            get => _showSpinner;
            set => SetProperty(ref _showSpinner, value);
        }

        public string Title => Strings.TcTitle;

        /// <summary>
        /// Each getter builds a new command object on every read, so any binding that reads the
        /// property again gets a fresh instance.
        /// </summary>
        public IMvxAsyncCommand AcceptTCCommand => new MvxAsyncCommand(AcceptTermsAndConditions);
        public IMvxAsyncCommand LaunchPrivacyPolicyCommand => new MvxAsyncCommand(LaunchPrivacyPolicy);
        public IMvxAsyncCommand<string> NativeUrlCommand => new MvxAsyncCommand<string>(HandleNativeUrls);
        public IMvxAsyncCommand NavigateBackCommand => new MvxAsyncCommand(NavigateBackToMainAsync);

        public BaseQuamelinTermsAndConditionsViewModel(IMvxNavigationService navigationService,
            IApplicationService applicationService,
            ILegalPolicyService policyService,
            ITealiumManager tealiumManager)
        {
            NavigationService = navigationService;
            _applicationService = applicationService;
            _policyService = policyService;
            // The load starts without being awaited, so the constructor returns while the fetch
            // and the one-second delay still run. ShowSpinner is already true by then, because it
            // is set before the first await.
            GetTermsAndConditions();
            _tealiumManager = tealiumManager;
        }
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // The dictionary is chosen by the login flag as it stands when the view appears, not
            // when the view model was built.
            if(ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView("TermsAndConditions", TeliumTrackViewDictionary.TermsAndConditionsLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView("TermsAndConditions", TeliumTrackViewDictionary.TermsAndConditionsGuest);
            }

        }

        private Task NavigateBackToMainAsync()
        {
            return NavigationService.Close(this);
        }


        /// <summary>
        /// Acceptance is recorded before anything is closed. This screen closes first, then any
        /// terms popup the broker still references; that second close is skipped when the reference
        /// is null.
        /// </summary>
        private async Task AcceptTermsAndConditions()
        {
            _applicationService.AcceptTermsAndConditions();
            await NavigationService.Close(this);
            if(TermsAndConditionsDataBroker.TermsAndConditionsPopUp != null)
            {
                await NavigationService.Close(TermsAndConditionsDataBroker.TermsAndConditionsPopUp).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Only exact matches against the two known URLs do anything: the privacy link opens the
        /// policy, the terms link closes this screen, and any other URL is ignored.
        /// </summary>
        private async Task HandleNativeUrls(string url)
        {
            if (url.Equals(StringConstants.PrivacyPolicyUrl))
            {
                await LaunchPrivacyPolicy();
            }
            else if (url.Equals(StringConstants.TermsAndConditionsUrl))
            {
                await NavigationService.Close(this);
            }
        }

        /// <summary>
        /// Uses the service's cached privacy policy when present, otherwise fetches it under the
        /// key "PrivacyPolicy". A fetched policy that is null or has empty Html is not shown. Every
        /// exit clears ShowSpinner, including an exception from the fetch or the navigation, which
        /// is swallowed.
        /// </summary>
        private async Task LaunchPrivacyPolicy()
        {
            try
            {
                ShowSpinner = true;

                if (_policyService.PrivacyPolicy == null)
                {
                    var privacyPolicy = await _policyService.GetPolicyAsync("PrivacyPolicy");

                    if (privacyPolicy == null || string.IsNullOrEmpty(privacyPolicy.Html))
                    {
                        ShowSpinner = false;
                        return;
                    }

                    await NavigateToPrivacyPolicy(privacyPolicy);
                }
                else
                {
                    await NavigateToPrivacyPolicy(_policyService.PrivacyPolicy);
                }

                ShowSpinner = false;
            }
            catch (Exception)
            {
                ShowSpinner = false;
            }
        }

        private Task NavigateToPrivacyPolicy(LegalPolicy privacyPolicy)
        {
            return NavigationService.Navigate<InAppWebViewModel, LegalPolicy>(privacyPolicy);
        }

        /// <summary>
        /// Uses the cached terms if the service has them, otherwise fetches them under the key
        /// "TermsAndConditions". After a fixed one-second wait the Html is published, and a null
        /// policy or null Html gives an empty string. On any exception the spinner is cleared and
        /// the localized error text is shown instead.
        /// </summary>
        private async Task GetTermsAndConditions()
        {
            ShowSpinner = true;

            try
            {
                if (_policyService.TermsAndConditions != null)
                {
                    _legalPolicy = _policyService.TermsAndConditions;
                }
                else
                {
                    _legalPolicy = await _policyService.GetPolicyAsync("TermsAndConditions");
                }

                await Task.Delay(TimeSpan.FromSeconds(1));
                TermsAndConditions = _legalPolicy?.Html ?? string.Empty;

                ShowSpinner = false;
            }
            catch (Exception)
            {
                ShowSpinner = false;
                TermsAndConditions = Strings.ErrorView;
            }
        }
    }
}
