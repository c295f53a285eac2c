/*
 * Backs a terms and conditions dialog with three exits. Accept records acceptance through
 * IApplicationService and closes the dialog, back only closes it, and launch opens the full
 * QuamelinTermsAndConditionsViewModel page and then closes the dialog. The dialog holds no text of
 * its own beyond the title from Strings.TcTitle.
 */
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
    public class TermsAndConditionDialogViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IApplicationService _applicationService;
        private readonly LegalPolicy _legalPolicy;
        private readonly ILegalRepository _legalRepository;

        public string Title => Strings.TcTitle;

        public IMvxAsyncCommand AcceptTCCommand =>
           new MvxAsyncCommand(AcceptTermsAndConditions);

        public IMvxAsyncCommand NavigateBackCommand =>
            new MvxAsyncCommand(NavigateToBack);

        public IMvxAsyncCommand LaunchTermsAndConditionsCommand =>
           new MvxAsyncCommand(LaunchTermsAndConditions);

        public TermsAndConditionDialogViewModel(IMvxNavigationService navigationService, IApplicationService applicationService, ILegalRepository legalRepository)
        {
            _navigationService = navigationService;
            _applicationService = applicationService;
            _legalRepository =legalRepository;
        }
        private Task NavigateToBack() => _navigationService.Close(this);
        private Task AcceptTermsAndConditions()
        {
            // Acceptance is recorded before the close starts, so it stands even if closing fails.
            _applicationService.AcceptTermsAndConditions();
            return _navigationService.Close(this);
        }

        private async Task LaunchTermsAndConditions()
        {
            // Navigation is awaited first, so the terms page opens before this dialog closes
            // rather than after it.
            await _navigationService.Navigate<QuamelinTermsAndConditionsViewModel>();
            await _navigationService.Close(this);
        }
    }
}
