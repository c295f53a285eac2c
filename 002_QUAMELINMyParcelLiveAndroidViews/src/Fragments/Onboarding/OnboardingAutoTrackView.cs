/*
 * The first onboarding slide: it inflates its layout and makes the continue button advance the
 * hosting OnboardingView's pager to the second slide.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.Onboarding
{
    public class OnboardingAutoTrackView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var viewLayout = this.BindingInflate(Resource.Layout.fragment_onboarding_auto_track, null);
            var nextSlideButton = viewLayout.FindViewById<Button>(Resource.Id.continueButton);
            nextSlideButton.Click += NextSlideEventHandler;
            return viewLayout;
        }

        /// <summary>
        /// The host activity must be OnboardingView; any other host makes this cast throw.
        /// </summary>
        private void NextSlideEventHandler(Object sender, EventArgs e)
        {
            ((OnboardingView)Activity).MoveToSecondSlide();
        }
    }
}
