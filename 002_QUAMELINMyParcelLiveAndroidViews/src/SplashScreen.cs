/*
 * Launcher activity that shows the splash layout through the MvvmCross splash base; with NoHistory
 * set it leaves the back stack, so Back never returns to it.
 */
using MvvmCross.Platforms.Android.Views;
using QUAMELIN.MyParcelLive.Android;
using Android.App;
using Android.OS;
using Android.Content.PM;

namespace QUAMELIN.MyParcelLive.Android.Views
{
    [Activity(
        Label = "@string/app_name",
        Theme = "@style/MyTheme",
        MainLauncher = true,
        NoHistory = true,
        ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }

        /// <summary>
        /// Defers entirely to the base splash activity, which drives app setup.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
