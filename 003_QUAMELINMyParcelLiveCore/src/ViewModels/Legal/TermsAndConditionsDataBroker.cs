/*
 * Holds one view model in a public static field shared across the process. The field is null until
 * something assigns it.
 */
using MvvmCross.ViewModels;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public static class TermsAndConditionsDataBroker
    {
        public static IMvxViewModel TermsAndConditionsPopUp;
    }
}
