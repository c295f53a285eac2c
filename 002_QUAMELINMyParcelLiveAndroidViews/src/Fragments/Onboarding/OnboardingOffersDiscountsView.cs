/*
 * The second onboarding slide: it only inflates its layout with MvvmCross binding, so any behavior
 * comes from bindings declared in that layout.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.Onboarding
{
    public class OnboardingOffersDiscountsView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_onboarding_offers_discounts, null);
        }
    }
}
