/*
 * Hosts the app's four tabs: Track, Send, More, and a Profile tab that shows account creation when
 * logged out. OnCreate wires the presenter, prepares local storage synchronously, and starts
 * Tealium and Adobe analytics. It keeps the tab widget disabled until the token and cookie consent
 * steps finish. Static members let other code hide the keyboard, show or hide the tab bar and use
 * the presenter. They refer to the most recently created instance. View model property changes
 * drive back stack clearing and tab switches, and Back on a tab root either returns to Track or,
 * on Track, closes the app.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Android.Helper;
using Android.Views;
using Android.Widget;
using QUAMELIN.MyParcelLive.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.TrackTabViews;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.SendTabViews;
using Tealium.Droid;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.SendTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;
using AndroidX.Core.App;
using Android.Runtime;
using Android.Content.PM;

namespace QUAMELIN.MyParcelLive.Android.Views
{
    [Activity(
         Theme = "@style/MyTheme",
         ScreenOrientation = ScreenOrientation.Portrait,
         WindowSoftInputMode = SoftInput.AdjustResize,
         ConfigurationChanges = ConfigChanges.Orientation
     )]
    public class MainView : MvxTabsFragmentActivity
    {
        /// <summary>
        /// Set in the constructor, so it refers to the latest MainView created; HideKeyboard and
        /// ShowKeyboard act on it.
        /// </summary>
        private static Activity _thisObject;
        /// <summary>
        /// Set only on a normal launch, not when tabs are rebuilt, so OnResume records the Track
        /// home view once per launch.
        /// </summary>
        private bool isFirstLaunch;
        public static ITealiumManager TealiumHandler;

        #region Constructor
        /// <summary>
        /// The container id given to the base is also where OnBackPressed looks up the current
        /// fragment.
        /// </summary>
        public MainView() : base(Resource.Layout.MainView, Resource.Id.realtabcontent)
        {
            _thisObject = this;
        }
        #endregion

        #region Properties
        /// <summary>
        /// A direct cast, so it throws if the bound view model is not a MainViewModel.
        /// </summary>
        public MainViewModel MainViewModel => (MainViewModel)ViewModel;
        public static CustomPresenter Presenter { get; set; }
        /// <summary>
        /// Assigned in OnCreate and CreateTabFor; the visibility methods below expect OnCreate to
        /// have run.
        /// </summary>
        private static TabHost TabHost { get; set; }
        #endregion

        #region Public Methods
        public static void HideKeyboard()
        {
            Utils.HideKeyboard(_thisObject);
        }
        public static void ShowKeyboard(EditText control)
        {
            Utils.ShowKeyboard(_thisObject, control);
        }
        public static void SetTabHostToInvisible()
        {
            // Gone also removes the bar from the layout, so the content takes its space, unlike
            // Invisible.
            TabHost.Visibility = ViewStates.Gone;
        }
        public static void SetTabHostToVisible()
        {
            TabHost.Visibility = ViewStates.Visible;
        }
        #endregion

        #region Overriden methods
        public override void OnBackPressed()
        {
            //To check if current open screen is TrackPage and user didn't open any other screen in TrackPage tab
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.realtabcontent) as MvxFragment;
            if (fragment is TrackHomeView)
            {
                // Closes this activity and those below it in the same task, leaving the app.
                this.FinishAffinity();
            }
            //if currently open screen is not TrackPage, navigate to TrackPage.
            else if (fragment is SendView ||
                fragment is ProfileView ||
                fragment is MoreView ||
                fragment is CreateAccountView)
            {
                // The tag is the TabIdentifier number as a string, the same form AddTabs uses, so
                // Back from another tab root shows Track instead of leaving.
                TabHost.SetCurrentTabByTag(((int)TabIdentifier.TrackTab).ToString()); 
            }
            else
            {
                // Deeper screens fall back to the default back handling of the base activity.
                base.OnBackPressed();
            }
        }
        /// <summary>
        /// Each tab opens on its own root: the screens opened on the tab left are closed first, so
        /// Back stays within the tab shown.
        /// </summary>
        public override void OnTabChanged(string tag)
        {
            Presenter.ClearBackStack();
            base.OnTabChanged(tag);
        }
        protected override void OnPause()
        {
            // Zero resources turn off the transition animation for this activity.
            OverridePendingTransition(0, 0);
            HideKeyboard();
            base.OnPause();
        }
        /// <summary>
        /// A tap outside the focused text field hides the keyboard. For example, with the field's
        /// global rect spanning y 100 to 200, a press at y 500 hides it. Only the press-down is
        /// checked, and the event always goes on to the base, so the tap still reaches its target.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                View focusedView = CurrentFocus;
                if (focusedView is EditText)
                {
                    global::Android.Graphics.Rect outRect = new global::Android.Graphics.Rect();
                    focusedView.GetGlobalVisibleRect(outRect);

                    // Raw coordinates are screen-based, matching the global rect from
                    // GetGlobalVisibleRect.
                    int x = (int)ev.RawX;
                    int y = (int)ev.RawY;
                    if (!outRect.Contains(x, y))
                    {
                        MainView.HideKeyboard();
                    }
                }
            }
            return base.DispatchTouchEvent(ev);
        }
        /// <summary>
        /// Adds the tabs in order Track, Send, Profile, More, each with a view model built through
        /// IoC. The Profile slot uses the ProfileTab tag whether it holds ProfileView or
        /// CreateAccountView, so tag-based switching works in both login states.
        /// </summary>
        protected override void AddTabs(Bundle args)
        {
            AddTab<TrackHomeView>(args, Mvx.IoCProvider.IoCConstruct<TrackHomeViewModel>(), CreateTabFor(((int)TabIdentifier.TrackTab).ToString(), Resource.Drawable.trackTabActive, Strings.Track));
            AddTab<SendView>(args, Mvx.IoCProvider.IoCConstruct<SendViewModel>(), CreateTabFor(((int)TabIdentifier.SendTab).ToString(), Resource.Drawable.sendTabActive, Strings.Send));

            if (MainViewModel.IsUserLoggedIn())
            {
                AddTab<ProfileView>(args, Mvx.IoCProvider.IoCConstruct<ProfileViewModel>(), CreateTabFor(((int)TabIdentifier.ProfileTab).ToString(), Resource.Drawable.profileTabActive, Strings.Profile));
            }
            else
            {
                AddTab<CreateAccountView>(args, Mvx.IoCProvider.IoCConstruct<CreateAccountViewModel>(), CreateTabFor(((int)TabIdentifier.ProfileTab).ToString(), Resource.Drawable.profileTabActive, Strings.Profile));
            }

            AddTab<MoreView>(args, Mvx.IoCProvider.IoCConstruct<MoreViewModel>(), CreateTabFor(((int)TabIdentifier.MoreTab).ToString(), Resource.Drawable.moreTabActive, Strings.More));
        }
        /// <summary>
        /// ShouldRecreateTabs true marks a rebuild after logout or account deletion. In that case
        /// isFirstLaunch stays false and the Profile tab is selected below.
        /// </summary>
        protected async override void OnCreate(Bundle bundle)
        {
            if (!MainViewModel.ShouldRecreateTabs)
                isFirstLaunch = true;
            // Registered ahead of base.OnCreate, so the presenter holds this activity's fragment
            // manager from the start of setup.
            Presenter = (CustomPresenter)Mvx.IoCProvider.Resolve<IMvxAndroidViewPresenter>();
            Presenter.RegisterFragmentManager(SupportFragmentManager);
            base.OnCreate(bundle);

            // Xamarin.Essentials needs this activity and bundle before its APIs can be used here.
            Xamarin.Essentials.Platform.Init(this, bundle);

            MainViewModel.PropertyChanged += OnProprietyChanged;
            // Blocks until the local database steps finish, so later code and the tabs see
            // prepared storage.
            SetupInternalStorage();

            //Initialize Tealium             
            SetupTealium();
            Components.AdobeManager.Initialize(Application);

            // Not awaited; the connectivity check runs on while setup continues.
            MainViewModel.CheckForConnectivityAsync();

            TabHost = FindViewById<TabHost>(global::Android.Resource.Id.TabHost);
            TabHost.TabWidget.SetDividerDrawable(null as Drawable);
            TabHost.Setup();
            // Disabled so the user cannot switch tabs before the token and cookie consent steps
            // below complete.
            TabHost.TabWidget.Enabled = false;

            if (MainViewModel.ShouldRecreateTabs)
            {

                TabHost.SetCurrentTabByTag(((int)TabIdentifier.ProfileTab).ToString()); //Opening Profile tab after logging out or deleting account
                MainViewModel.ShouldRecreateTabs = false;
            }

            // ConfigureAwait(true) keeps the continuation on the UI thread, which the view calls
            // that follow need.
            await MainViewModel.CreateTokenAsync().ConfigureAwait(true);

            await MainViewModel.ShowCookiesConsentAsync();

            // Only now can the user switch tabs.
            TabHost.TabWidget.Enabled = true;
        }
        protected override void OnResume()
        {
            base.OnResume();
            // Repeated on every resume, so connectivity and the user's email are refreshed each
            // time the activity returns.
            MainViewModel.CheckForConnectivityAsync();
            MainViewModel.UserEmail();
            if (isFirstLaunch)
            {
                MainViewModel.TrackHomeView();
                isFirstLaunch = false;
            }
        }
        #endregion

        #region Private Methods
        private void SetupTealium()
        {
            TealiumHandler = Mvx.IoCProvider.Resolve<ITealiumManager>();
            TealiumHandler.Initialize(new TealiumInstanceFactoryDroid(Application));
        }

        /// <summary>
        /// Runs three async storage steps synchronously in order: database init, migration, then
        /// data import. The login state is read first, both for the broker flag and to choose the
        /// migration path.
        /// </summary>
        private static void SetupInternalStorage()
        {
            var applicationService = Mvx.IoCProvider.Resolve<IApplicationService>();
            var isUserLoggedIn = applicationService.IsUserLoggedIn();
            ProfileDataBroker.ISUserLoggedIn = isUserLoggedIn;
            applicationService.InitializeDbAsync().ConfigureAwait(false).GetAwaiter().GetResult();
            applicationService.CheckForMigrationAsync(isUserLoggedIn).ConfigureAwait(false).GetAwaiter().GetResult();
            applicationService.ImportAppDataAsync().ConfigureAwait(false).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Builds a tab indicator from the CustomTab layout with the given icon and title. TabHost
        /// is found and set up here too, so tab specs can be made even before OnCreate assigns it
        /// after base.OnCreate.
        /// </summary>
        private TabHost.TabSpec CreateTabFor(string tag, int imageId, string title)
        {
            View view = this.BindingInflate(Resource.Layout.CustomTab, null);
            view.FindViewById<ImageView>(Resource.Id.image_icon).SetImageResource(imageId);
            view.FindViewById<TextView>(Resource.Id.tab_title).Text = title;
            TabHost = FindViewById<TabHost>(global::Android.Resource.Id.TabHost);
            TabHost.TabWidget.SetDividerDrawable(null as Drawable);
            TabHost.Setup();
            TabHost.TabSpec tabSpec = TabHost.NewTabSpec(tag);
            tabSpec.SetIndicator(view);
            return tabSpec;
        }

        /// <summary>
        /// Back stack clearing happens only when ShouldClearBackStack changes to true. A
        /// NewTabIndex change selects the tab whose tag is that number as a string, which must
        /// match a TabIdentifier value for any tab to be found.
        /// </summary>
        private void OnProprietyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(MainViewModel.ShouldClearBackStack) && MainViewModel.ShouldClearBackStack)
                Presenter.ClearBackStack();
            else if(e.PropertyName == nameof(MainViewModel.NewTabIndex))
                TabHost.SetCurrentTabByTag(MainViewModel.NewTabIndex.ToString());
        }
        #endregion
    }
}
