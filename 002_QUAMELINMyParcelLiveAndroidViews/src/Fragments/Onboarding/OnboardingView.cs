/*
 * A portrait-only onboarding activity that fills a ViewPager with two slide fragments through
 * MvxViewPagerFragmentAdapter and ties a TabLayout dot indicator to it. The first slide's continue
 * button calls MoveToSecondSlide to advance the pager.
 */
using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using QUAMELIN.MyParcelLive.Core.ViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.Onboarding
{
    /// <summary>
    /// With ConfigChanges.UiMode, a switch between light and dark mode is handled by this activity
    /// instead of recreating it, so the pager keeps its position.
    /// </summary>
    [Activity(Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.UiMode, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class OnboardingView : MvxActivity
    {
        private ViewPager _viewPager;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_onboarding);
            _viewPager = FindViewById<ViewPager>(Resource.Id.contentFrame);
            // If the layout has no pager, no adapter or indicator is set up, and MoveToSecondSlide
            // would then fail on the null field.
            if (_viewPager != null)
            {
                var slides = GetSlides();
                _viewPager.Adapter = new MvxViewPagerFragmentAdapter(this, SupportFragmentManager, slides);
                var sliderDot = FindViewById<TabLayout>(Resource.Id.pagerDoticator);
                // Passing true for autoRefresh rebuilds the dots whenever the adapter's data
                // changes.
                sliderDot.SetupWithViewPager(_viewPager, true);
            }
        }

        /// <summary>
        /// Each slide gets its own OnboardingViewModel instance from IoC, so the two slides share
        /// no view-model state.
        /// </summary>
        private static IEnumerable<FragmentInfo> GetSlides()
        {
            return new List<FragmentInfo> {
                new FragmentInfo { FragmentType = typeof(OnboardingAutoTrackView), ViewModel = Mvx.IoCProvider.IoCConstruct<OnboardingViewModel>() },
                new FragmentInfo { FragmentType = typeof(OnboardingOffersDiscountsView), ViewModel = Mvx.IoCProvider.IoCConstruct<OnboardingViewModel>() },
            };
        }

        /// <summary>
        /// Public so that OnboardingAutoTrackView can call it on its host activity.
        /// </summary>
        public void MoveToSecondSlide() 
        {
            // Smooth scroll to index 1, which is the second entry returned by GetSlides.
            _viewPager.SetCurrentItem(1, true);
        }
    }
}
