/*
 * Backs an accessibility screen with two bindable commands: one closes this view model through the
 * MvvmCross navigation service, the other hands off to the tracking service to open another app or
 * its store page. Both services arrive through the constructor and are held for the view model's
 * lifetime.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class AccessibilityViewModel : MvxViewModel
    {
    
        #region Constructor
        public AccessibilityViewModel(IMvxNavigationService navigationService, IRMTrackingService rmTrackingService)
        {
            _navigationService = navigationService;

            //Tracking
            _rmTrackingService = rmTrackingService;
        }

        #endregion Constructor

        #region bindable properties

        /// <summary>
        /// Each read of this getter builds a fresh command, so repeated bindings get distinct
        /// instances.
        /// </summary>
        public IMvxAsyncCommand NavigateBackToProfileCommand
        {
            get { return new MvxAsyncCommand(NavigateBackToProfileAsync); }
        }

        public IMvxCommand NavigateToRmAppCommand
        {
            get { return new MvxCommand(NavigateToRmApp); }
        }

        #endregion bindable properties

        private async Task NavigateBackToProfileAsync()
        {
            // Passing this instance tells the navigation service which view model to close.
            await _navigationService.Close(this).ConfigureAwait(true);
        }

        /// <summary>
        /// Opens the installed app when present, otherwise its store page.
        /// </summary>
        private void NavigateToRmApp()
        {
            if (_rmTrackingService.IsRMAppInstalled())
                _rmTrackingService.RedirectToRmApp();
            else
                _rmTrackingService.RedirectToStore();
        }
            
        #region fields

        private IMvxNavigationService _navigationService;

        private IRMTrackingService _rmTrackingService;
        
        #endregion fields
    }
}
