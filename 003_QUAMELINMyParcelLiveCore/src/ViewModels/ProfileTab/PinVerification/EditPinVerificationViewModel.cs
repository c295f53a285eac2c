/*
 * Specialises the PIN check for changing a phone number. Closing, confirming and recovering all
 * lead back to ProfileViewModel and carry the flow object held in
 * ProfileDataBroker.EditPhoneNumberFlow.
 */
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Base;
using MvvmCross.Navigation;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification
{
    public class EditPinVerificationViewModel : BasePinVerificationViewModel
    {
        public EditPinVerificationViewModel(IMvxNavigationService navigationService,
            IProfileService profileService,
            IUserService userService,
            IApplicationService applicationService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager) :
            base(navigationService,
                userService,
                applicationService,
                profileService,
                dialogService,
                dispatcher,
                tealiumManager)
        {
        }

        public override string PageTitle => Strings.EditPhoneNumber;

        protected override async Task ClosePageAsync()
        {
            await NavigationService.CloseEditPinVerificationAsync<ProfileViewModel>(
                ProfileDataBroker.EditPhoneNumberFlow,
                DialogService).ConfigureAwait(true);
        }

        protected override async Task NavigateToNextPageAsync()
        {
            await NavigationService.NavigateBackToAsync<ProfileViewModel>(ProfileDataBroker.EditPhoneNumberFlow).ConfigureAwait(true);
            // Cleared only after the navigation call, because that call takes the flow object as
            // its parameter; clearing it first would pass null.
            ProfileDataBroker.EditPhoneNumberFlow = null;
        }

        /// <summary>
        /// The returned profile data is ignored here. In this flow a recovery result ends the same
        /// way as a plain success, including clearing the flow object.
        /// </summary>
        protected override Task RecoverAccountAsync(UserProfileResponseDto profileData) => NavigateToNextPageAsync();
    }
}
