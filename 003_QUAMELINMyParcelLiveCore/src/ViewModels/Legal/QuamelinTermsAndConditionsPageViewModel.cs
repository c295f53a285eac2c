using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    /// <summary>
    /// Adds nothing to its base; all terms behaviour lives in
    /// BaseQuamelinTermsAndConditionsViewModel. This separate type gives navigation its own page
    /// target.
    /// </summary>
    public class QuamelinTermsAndConditionsPageViewModel : BaseQuamelinTermsAndConditionsViewModel
    {
        public QuamelinTermsAndConditionsPageViewModel(IMvxNavigationService navigationService,
            IApplicationService applicationService, ILegalPolicyService policyService, ITealiumManager tealiumManager)
            : base(navigationService, applicationService, policyService, tealiumManager)
        {
        }
    }
}
