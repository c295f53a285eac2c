/*
 * Backs a terms pop-up that registers itself with TermsAndConditionsDataBroker when it is built.
 * Review opens the full terms page while the pop-up stays open. Accept records acceptance, closes
 * the pop-up and publishes TermsAndConditionModalDismissedMessage.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public class TermsAndConditionsPopupViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IApplicationService _applicationService;
        private readonly IMvxMessenger _messenger;
        public IMvxAsyncCommand ReviewCommand =>
            new MvxAsyncCommand(NavigateToTermsAndConditions);
        public IMvxAsyncCommand AcceptCommand =>
            new MvxAsyncCommand(AcceptTermsAndConditions);

        public TermsAndConditionsPopupViewModel(IMvxNavigationService navigationService, IApplicationService applicationService, IMvxMessenger messenger)
        {
            _navigationService = navigationService;
            _applicationService = applicationService;
            _messenger = messenger; 
            // A static slot that each new instance overwrites, so it refers to the most recently
            // built pop-up.
            TermsAndConditionsDataBroker.TermsAndConditionsPopUp = this;
        }

        private async Task NavigateToTermsAndConditions()
        {
              // The pop-up is not closed here, so it stays underneath the terms page.
              await _navigationService.Navigate<QuamelinTermsAndConditionsViewModel>();
            
        }

        private async Task AcceptTermsAndConditions()
        {
            _applicationService.AcceptTermsAndConditions();
            await Close();
        }
        private async Task Close()
        {
            await _navigationService.Close(this);
            // Published only after the close completes, so subscribers act once the pop-up is
            // gone.
            _messenger.Publish(new TermsAndConditionModalDismissedMessage(this));
        }
    }
}
