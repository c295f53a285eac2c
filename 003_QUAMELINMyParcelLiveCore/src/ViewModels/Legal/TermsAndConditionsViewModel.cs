/*
 * Loads the terms text from ILegalRepository as soon as it is built and shows a spinner until the
 * load ends, with error text in place of the terms on failure. Accept records acceptance through
 * IApplicationService and closes the page, while back only closes it. The privacy link opens the
 * stored privacy policy in an in-app web view.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public class TermsAndConditionsViewModel : MvxViewModel
    {
        private IMvxNavigationService _navigationService;
        private IApplicationService _applicationService;
        private LegalPolicy _legalPolicy;
        private ILegalRepository _legalRepository;
        private bool _showSpinner;

        /// <summary>
        /// Starts empty so the view binds to a string before the load finishes.
        /// </summary>
        private string _termsAndConditions = string.Empty;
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

        public IMvxCommand AcceptTCCommand =>
           new MvxCommand(AcceptTermsAndConditions);

        public IMvxAsyncCommand NavigateBackCommand =>
            new MvxAsyncCommand(NavigateToBack);

        public IMvxAsyncCommand LaunchPrivacyPolicyCommand =>
            new MvxAsyncCommand(LaunchPrivacyPolicy);


        public TermsAndConditionsViewModel(IMvxNavigationService navigationService, IApplicationService applicationService, ILegalRepository legalRepository)
        {
            _navigationService = navigationService;
            _applicationService = applicationService;
            _legalRepository = legalRepository;
            // Not awaited: the constructor returns while the text loads, and the method's own
            // catch handles load failures.
            GetTermsAndConditions();
        }

        private Task NavigateToBack() => _navigationService.Close(this);
        private void AcceptTermsAndConditions()
        {
            _applicationService.AcceptTermsAndConditions();
            // The close task is not awaited because the command is synchronous, so the handler
            // returns before the page is closed.
            NavigateToBack();
        }

        /// <summary>
        /// The privacy policy is fetched from the repository on every tap; nothing is cached here.
        /// When none is stored, an empty one carrying only its name makes the new page fetch it.
        /// </summary>
        private async Task LaunchPrivacyPolicy()
        {
           var policy = await _legalRepository.GetPolicyAsync("PrivacyPolicy");
            await _navigationService.Navigate<InAppWebViewModel, LegalPolicy>(policy ?? new LegalPolicy(null, "PrivacyPolicy", null));
        }

        /// <summary>
        /// A null policy leaves the text empty rather than null, which keeps bindings from
        /// receiving null, and an exception shows the error text instead.
        /// </summary>
        private async Task GetTermsAndConditions()
        {
            // Set before the fetch and turned off on both the success path and the error path.
            ShowSpinner = true;
            try
            {
                _legalPolicy = await _legalRepository.GetPolicyAsync("TermsAndConditions");
                TermsAndConditions = _legalPolicy?.Html ?? string.Empty;
                ShowSpinner = false;
            }
            catch (Exception)
            {
                ShowSpinner = false;
                // The error string replaces the terms text, so the view shows a message instead of
                // an empty page.
                TermsAndConditions = Strings.ErrorView;
            }
        }
    }
}
