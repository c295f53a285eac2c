// Stand-in for MvvmCross's Android views (MvvmCross.Platforms.Android.Views[.Fragments]): activities and
// fragments that own a binding context whose data context is their view model, and tell it of their
// lifecycle; the splash screen that runs the setup and the app start; the tabs activity.
using System;
using System.Collections.Generic;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public class MvxActivity : AppCompatActivity, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => DataContext = value;
        }

        /// <summary>
        /// The view model comes with the request the presenter put in the intent.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (ViewModel == null && Intent?.Extra is MvxViewModelRequest request)
            {
                ViewModel = request is MvxViewModelInstanceRequest instance
                    ? instance.ViewModelInstance
                    : (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(request.ViewModelType);
            }
        }

        public override void SetContentView(int layoutResId) => SetContentView(this.BindingInflate(layoutResId, null));

        /// <summary>
        /// This stub raises ViewAppearing and ViewAppeared together on resume and never calls
        /// ViewCreated or ViewDestroy; MvvmCross raises ViewAppearing from OnStart and ViewAppeared
        /// from OnResume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        /// <summary>
        /// On pause this stub raises only ViewDisappeared; MvvmCross raises ViewDisappearing here
        /// and ViewDisappeared from OnStop.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            ViewModel?.ViewDisappeared();
        }
    }

    /// <summary>
    /// Shows its layout, runs the setup from the UI thread's queue, then starts the app.
    /// </summary>
    public class MvxSplashScreenActivity : MvxActivity
    {
        private readonly int _resourceId;

        public MvxSplashScreenActivity(int resourceId = 0)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != 0)
                base.SetContentView(LayoutInflater.Inflate(_resourceId, null));
            var setup = MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext);
            UiThread.Current.Post(_ =>
            {
                setup.Initialize();
                InitializationComplete();
            }, null);
        }

        public virtual void InitializationComplete() => RunAppStart();

        protected virtual async void RunAppStart()
        {
            if (Mvx.IoCProvider.TryResolve(out IMvxAppStart appStart) && !appStart.IsStarted)
                await appStart.StartAsync().ConfigureAwait(true);
        }
    }

    /// <summary>
    /// Tabs in the layout's TabHost; the fragment of the selected tab is shown in tabContentId
    /// and the others are detached.
    /// </summary>
    public abstract class MvxTabsFragmentActivity : MvxActivity
    {
        private sealed class TabInfo
        {
            public string Tag;
            public Type FragmentType;
            public IMvxViewModel ViewModel;
            public Fragment Fragment;
        }

        private readonly int _layoutId;
        private readonly int _tabContentId;
        private readonly Dictionary<string, TabInfo> _tabs = new Dictionary<string, TabInfo>();
        private TabInfo _current;
        private TabHost _tabHost;

        protected MvxTabsFragmentActivity(int layoutId, int tabContentId)
        {
            _layoutId = layoutId;
            _tabContentId = tabContentId;
        }

        protected abstract void AddTabs(Bundle args);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_layoutId);
            _tabHost = FindViewById<TabHost>(global::Android.Resource.Id.TabHost);
            _tabHost.Setup();
            AddTabs(bundle);
            _tabHost.TabChanged += (s, e) => OnTabChanged(e.TabId);
            if (_tabHost.CurrentTabTag != null)
                OnTabChanged(_tabHost.CurrentTabTag);
        }

        protected void AddTab<TFragment>(Bundle args, IMvxViewModel viewModel, TabHost.TabSpec tabSpec)
            where TFragment : Fragment
        {
            _tabs[tabSpec.Tag] = new TabInfo { Tag = tabSpec.Tag, FragmentType = typeof(TFragment), ViewModel = viewModel };
            tabSpec.SetContent(global::Android.Resource.Id.Tabcontent);
            _tabHost.AddTab(tabSpec);
        }

        public virtual void OnTabChanged(string tag)
        {
            if (!_tabs.TryGetValue(tag, out var tab) || tab == _current)
                return;
            var transaction = SupportFragmentManager.BeginTransaction();
            if (_current?.Fragment != null)
                transaction.Detach(_current.Fragment);
            if (tab.Fragment == null)
            {
                tab.Fragment = Fragment.Instantiate(this, Java.Lang.Class.FromType(tab.FragmentType).Name);
                if (tab.Fragment is Fragments.MvxFragment mvxFragment)
                    mvxFragment.ViewModel = tab.ViewModel;
                transaction.Add(_tabContentId, tab.Fragment, tag);
            }
            else
            {
                transaction.Attach(tab.Fragment);
            }
            _current = tab;
            transaction.CommitNow();
        }
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    public class MvxFragment : Fragment, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => DataContext = value;
        }

        /// <summary>
        /// As in MvxActivity, this stub raises both appearing events on resume, where MvvmCross
        /// raises ViewAppearing from OnStart.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        /// <summary>
        /// Only ViewDisappeared is raised on pause here; MvvmCross raises ViewDisappearing on pause
        /// and ViewDisappeared on stop.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            ViewModel?.ViewDisappeared();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearAllBindings();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class MvxDialogFragment : DialogFragment, IMvxBindingContextOwner
    {
        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => DataContext = value;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel?.ViewDisappeared();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearAllBindings();
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
