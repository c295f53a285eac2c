/*
 * Shows a legal policy as HTML inside the app and takes a LegalPolicy as its navigation parameter.
 * If that policy already has HTML, Prepare shows it after a one-second delay. If it has none,
 * Prepare asks ILegalPolicyService for it by name through GetPolicies and GetCookiePolicy, which
 * fill LegalPolicy, HtmlString and Title and switch ShowSpinner on and off. Links tapped in the
 * page come in through NativeUrlCommand. Privacy and cookie links open another instance of this
 * view model, and the terms link closes the page when it shows the privacy policy.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Common
{
    public class InAppWebViewModel : MvxViewModel<LegalPolicy>
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ILegalPolicyService _policyService;

        private LegalPolicy _legalPolicy;
        private string _htmlString;
        private string _title;
        private bool _showSpinner;

        public string HtmlString
        {
            set => SetProperty(ref _htmlString, value);
            get => _htmlString;
        }
        
        public LegalPolicy LegalPolicy
        {
            set => SetProperty(ref _legalPolicy, value);
            get => _legalPolicy;
        }

        public bool ShowSpinner
        {
            set => SetProperty(ref _showSpinner, value);
            get => _showSpinner;
        }

        public string Title
        {
            set => SetProperty(ref _title, value);
            get
            {
                // The field holds the policy's internal name. Only the two known names are mapped
                // to display titles from Resources.Strings, and any other value is returned
                // unchanged.
                if (_title.Equals("CookiePolicy"))
                {
                    return Resources.Strings.CookieTitle;
                }

                if (_title.Equals("PrivacyPolicy"))
                {
                    return Resources.Strings.PrivacyTitle;
                }

                return _title;
            }
        }

        /// <summary>
        /// Each read of these properties builds a new command object.
        /// </summary>
        public IMvxAsyncCommand NavigateBackCommand => new MvxAsyncCommand(NavigateToBack);
        public IMvxAsyncCommand<string> NativeUrlCommand => new MvxAsyncCommand<string>(HandleNativeUrls);

        public InAppWebViewModel(IMvxNavigationService navigationService, ILegalPolicyService policyService)
        {
            _navigationService = navigationService;
            _policyService = policyService;
            _title = string.Empty;
        }

        /// <summary>
        /// This method is async void, so its caller does not await it. The delay and any fetch
        /// finish after Prepare has already returned.
        /// </summary>
        public override async void Prepare(LegalPolicy parameter)
        {
            _legalPolicy = parameter;
            ShowSpinner = true;

            // When the parameter is null, GetPolicies returns at once, so ShowSpinner stays true
            // and HtmlString is never set.
            if (_legalPolicy == null || _legalPolicy?.Html == null)
            {
                await GetPolicies(_legalPolicy);
                return;
            }
            
            _title = _legalPolicy?.Name ?? string.Empty;
            // The spinner stays visible for this one-second pause, and only then is the HTML
            // published.
            await Task.Delay(TimeSpan.FromSeconds(1));
            HtmlString = _legalPolicy?.Html ?? string.Empty;
            ShowSpinner = false;
        }
        
        private async Task NavigateToBack()
        {
            // On iOS the terms page is opened before this page closes. On other platforms this
            // page just closes.
            if (AppConfig.Platform == PlatformOS.iOS)
            {
                await _navigationService.Navigate<QuamelinTermsAndConditionsPageViewModel>();
                await _navigationService.Close(this);
                return;
            }

            await _navigationService.Close(this);
        }

        private async Task GetPolicies(LegalPolicy policy)
        {
            if (policy == null || policy.Name == null)
            {
                return;
            }
            
            _title = policy.Name ?? string.Empty;

            // A fetch happens only when the service holds nothing for that name. If the service
            // already has the policy, or the name is neither known value, only _title changes
            // here. Both names go through GetCookiePolicy, with the name passed as the policy
            // type.
            if (policy.Name.Equals("CookiePolicy"))
            {
                if (_policyService.CookiePolicy == null)
                {
                    await GetCookiePolicy("CookiePolicy");
                }
            }
            else if (policy.Name.Equals("PrivacyPolicy") && _policyService.PrivacyPolicy == null)
            {
                await GetCookiePolicy("PrivacyPolicy");
            }
        }

        private async Task HandleNativeUrls(string url)
        {
            // Throws if url is null. Without a privacy policy held by the service, an empty one
            // carrying only its name makes the new page fetch it in Prepare.
            if (url.Equals(StringConstants.PrivacyPolicyUrl))
            {
                // A policy the service already holds carries its HTML, so the new page shows it
                // without fetching.
                await _navigationService.Navigate<InAppWebViewModel, LegalPolicy>(_policyService.PrivacyPolicy ?? new LegalPolicy(null, "PrivacyPolicy", null));
            }
            else if (url.Equals(StringConstants.CookiePolicyUrl))
            {
                if (_policyService.CookiePolicy == null)
                {
                    LegalPolicy cookiePolicy = new LegalPolicy(null, "CookiePolicy", null);
                    await NavigateToPolicy(cookiePolicy);
                    return;
                }
                
                await NavigateToPolicy(_policyService.CookiePolicy);
            }
            else if (url.Equals(StringConstants.TermsAndConditionsUrl) && LegalPolicy.Name.Equals("PrivacyPolicy"))
            {
                await _navigationService.Close(this);
            }
        }

        private async Task GetCookiePolicy(string policyType)
        {
            // Any exception from the service stops the spinner and shows the error text instead.
            // LegalPolicy and Title keep their earlier values.
            try
            {
                ShowSpinner = true;
                // For example, asking for "PrivacyPolicy" returns that policy, whose Html becomes
                // HtmlString. A null result leaves HtmlString empty.
                var policy = await _policyService.GetPolicyAsync(policyType);
                LegalPolicy = policy;
                HtmlString = LegalPolicy?.Html ?? string.Empty;
                // Title goes through the setter after the fetch so bound views are notified; with
                // no policy found it keeps the name that was asked for.
                Title = policy?.Name ?? _title;
                ShowSpinner = false;
            }
            catch (Exception)
            {
                ShowSpinner = false;
                HtmlString = Resources.Strings.ErrorView;
            }
        }
        
        private async Task NavigateToPolicy(LegalPolicy policy)
        {
            await _navigationService.Navigate<InAppWebViewModel, LegalPolicy>(policy);
        }
    }
}
