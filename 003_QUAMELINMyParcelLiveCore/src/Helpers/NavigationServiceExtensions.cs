using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    /// <summary>
    /// Navigation steps of the profile flows. A flow is left by closing the view model that began
    /// it, which also closes every screen opened after it.
    /// </summary>
    public static class NavigationServiceExtensions
    {
        /// <summary>
        /// Leaves a page with unsaved changes only when the user confirms that they are dropped.
        /// </summary>
        public static async Task ClosePageWithPopupAsync(this IMvxNavigationService navigationService, IDialogService dialogService, IMvxViewModel viewModel)
        {
            if (await ConfirmDiscardAsync(dialogService).ConfigureAwait(true))
            {
                await navigationService.Close(viewModel).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Closes the flow recorded in ProfileDataBroker.RegistrationFlow and clears the slot. Past
        /// the PIN step the user is logged in, so the new profile is shown as well.
        /// </summary>
        public static Task CloseRegistrationAsync(this IMvxNavigationService navigationService)
        {
            return ProfileDataBroker.ISUserLoggedIn ? NavigateToProfileTabAsync(navigationService) : CloseRegistrationFlowAsync(navigationService);
        }

        private static Task CloseRegistrationFlowAsync(IMvxNavigationService navigationService)
        {
            var registrationFlow = ProfileDataBroker.RegistrationFlow;
            ProfileDataBroker.RegistrationFlow = null;
            return registrationFlow == null ? Task.CompletedTask : navigationService.Close(registrationFlow);
        }

        /// <summary>
        /// The address is already saved at this step, so leaving ends the registration without the
        /// extra delivery options and shows the new profile.
        /// </summary>
        public static Task CloseAdditionalAddressAsync(this IMvxNavigationService navigationService)
        {
            return NavigateToProfileTabAsync(navigationService);
        }

        /// <summary>
        /// Used once the login state has changed: the sender tells the tab screen to rebuild its
        /// tabs, and the profile tab is shown.
        /// </summary>
        public static Task RefreshTabBarAndNavigateToProfileAsync(this IMvxNavigationService navigationService, IMvxMessenger messenger, IMvxViewModel viewModel)
        {
            messenger.Publish(new RefreshTabBarMessage(viewModel, true));
            return NavigateToProfileTabAsync(navigationService);
        }

        /// <summary>
        /// Returns to the TViewModel screen below by closing the given view model and the screens
        /// above it. With none given, a TViewModel screen is opened instead.
        /// </summary>
        public static Task NavigateBackToAsync<TViewModel>(this IMvxNavigationService navigationService, IMvxViewModel viewModel)
            where TViewModel : IMvxViewModel
        {
            return viewModel == null ? navigationService.Navigate<TViewModel>() : navigationService.Close(viewModel);
        }

        /// <summary>
        /// Leaving the PIN step drops the unverified change, so the user is asked first; on
        /// confirmation the flow closes back to the TViewModel screen.
        /// </summary>
        public static async Task CloseEditPinVerificationAsync<TViewModel>(this IMvxNavigationService navigationService, IMvxViewModel flow, IDialogService dialogService)
            where TViewModel : IMvxViewModel
        {
            if (await ConfirmDiscardAsync(dialogService).ConfigureAwait(true))
            {
                await navigationService.NavigateBackToAsync<TViewModel>(flow).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// The profile tab holds the register or the profile screen depending on the login state,
        /// chosen only when the tabs are built, so the tab screen is opened again on that tab.
        /// </summary>
        private static async Task NavigateToProfileTabAsync(IMvxNavigationService navigationService)
        {
            MainViewModel.ShouldRecreateTabs = true;
            await CloseRegistrationFlowAsync(navigationService).ConfigureAwait(true);
            await navigationService.Navigate<MainViewModel>().ConfigureAwait(true);
        }

        private static async Task<bool> ConfirmDiscardAsync(IDialogService dialogService)
        {
            return await dialogService.ShowAsync(Strings.DiscardChangesTitle, Strings.DiscardChangesMessage, Strings.Ok, Strings.Cancel).ConfigureAwait(true) == true;
        }
    }
}
