/*
 * Adds no behaviour of its own: a distinct FAQ section type that passes its navigation service to
 * FAQSectionViewModel.
 */
using MvvmCross.Navigation;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class FAQ10ViewModel : FAQSectionViewModel
    {
        public FAQ10ViewModel(IMvxNavigationService navigationService) : base(navigationService) {}
    }
}
