/*
 * Shared base for the individual FAQ pages. It holds the navigation service and exposes one
 * command that leads back to the FAQ list.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class FAQSectionViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;

        public FAQSectionViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public IMvxAsyncCommand NavigateBackToFAQCommand => new MvxAsyncCommand(NavigateBackToFaqAsync);

        /// <summary>
        /// Returns to the list by navigating to a FAQViewModel rather than by closing this page.
        /// </summary>
        private Task NavigateBackToFaqAsync()
        {
            return _navigationService.Navigate<FAQViewModel>();
        }
    }
}
