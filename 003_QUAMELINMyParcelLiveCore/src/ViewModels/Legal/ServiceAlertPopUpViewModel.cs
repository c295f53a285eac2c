/*
 * Shows the service alert text held by ILegalPolicyService in a pop-up that the OK command closes.
 * The text is read during construction, and that read also clears ServiceAlertUpdateAvailable on
 * IApplicationService.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public class ServiceAlertPopUpViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IApplicationService _applicationService;
        private readonly ILegalPolicyService _policyService;
        private string _serviceAlert;
        /// <summary>
        /// Set only from the service's ServiceAlert, and it stays null when the service has none.
        /// </summary>
        private LegalPolicy _legalPolicy;
        public string ServiceAlert
        {
            get => _serviceAlert;
            set => SetProperty(ref _serviceAlert, value);
        }
        
        public IMvxAsyncCommand OkButtonClickCommand =>
            new MvxAsyncCommand(OkButtonClickAsync);
        public ServiceAlertPopUpViewModel(IMvxNavigationService navigationService,
            IApplicationService applicationService, ILegalPolicyService legalPolicyService)
        {
            _navigationService = navigationService;
            _applicationService = applicationService;
            _policyService = legalPolicyService;
            // Runs synchronously, so the alert text is in place once construction ends.
            GetServiceAlert();
        }

        private async Task OkButtonClickAsync()
        {
            await _navigationService.Close(this);
        }

        private void GetServiceAlert()
        {
            try
            {
                if(_policyService.ServiceAlert != null)
                {
                    _legalPolicy = _policyService.ServiceAlert;
                }
               
                // A missing alert or missing Html gives an empty string, never null.
                ServiceAlert = _legalPolicy?.Html ?? string.Empty;
                // Cleared even when no alert was found, so the flag drops as soon as this pop-up
                // is built.
                _applicationService.ServiceAlertUpdateAvailable = false;
            }
            catch
            {

            }
        }
    }
}
