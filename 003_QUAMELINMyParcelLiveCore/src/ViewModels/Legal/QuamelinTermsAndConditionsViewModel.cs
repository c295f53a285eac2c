/*
 * Adds no members: the constructor passes its four services straight to
 * BaseQuamelinTermsAndConditionsViewModel, which holds all the behaviour.
 * TermsAndConditionDialogViewModel and TermsAndConditionsPopupViewModel navigate to this type.
 */
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Legal
{
    public class QuamelinTermsAndConditionsViewModel : BaseQuamelinTermsAndConditionsViewModel
    {
        public QuamelinTermsAndConditionsViewModel(IMvxNavigationService navigationService,
            IApplicationService applicationService, ILegalPolicyService policyService, ITealiumManager tealiumManager)
            : base(navigationService, applicationService, policyService, tealiumManager)
        {
        }
    }
}
