/*
 * FAQ page view model that adds nothing to FAQSectionViewModel, so it only offers the command back
 * to the FAQ list.
 */
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class FAQ8ViewModel : FAQSectionViewModel
    {
        public FAQ8ViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
