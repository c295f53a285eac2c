// Stand-in for MvvmCross's Android setup (MvvmCross.Platforms.Android.Core) and MvxAndroidApplication
// (MvvmCross.Platforms.Android.Views): the application registers its setup type; the first activity
// runs the setup once: the IoC container and platform services, the app and its Initialize, the view
// presenter, value converters, target binding factories and InitializeLastChance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Host;
using Android.Runtime;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup
    {
        public static MvxAndroidSetup Instance { get; internal set; }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Where the views and their layouts are: the app's own assembly.
        /// </summary>
        public virtual IEnumerable<Assembly> GetViewAssemblies() => new[] { GetType().Assembly };

        protected abstract Assembly AppAssembly { get; }

        public virtual MvxLogProviderType GetDefaultLogProviderType() => MvxLogProviderType.Console;

        public void Initialize()
        {
            if (IsInitialized)
                return;
            // The log provider type is read, but no logging is set up from it here, whereas
            // MvvmCross creates its log provider from this value.
            GetDefaultLogProviderType();
            var ioc = InitializeIoC();
            ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(new MvxMainThreadAsyncDispatcher(UiThread.Current));
            ioc.RegisterSingleton<IMvxMainThreadDispatcher>((IMvxMainThreadDispatcher)ioc.Resolve<IMvxMainThreadAsyncDispatcher>());
            ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            ioc.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());

            var app = CreateApp();
            ioc.RegisterSingleton(app);
            app.Initialize();

            var presenter = CreateViewPresenter();
            ioc.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            ioc.RegisterSingleton<IMvxViewPresenter>(presenter);

            var converters = new MvxValueConverterRegistry();
            ioc.RegisterSingleton<IMvxValueConverterLookup>(converters);
            ioc.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            FillValueConverters(converters);

            var targets = new MvxTargetBindingFactoryRegistry();
            ioc.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targets);
            FillTargetFactories(targets);

            InitializeLastChance();
            IsInitialized = true;
        }

        protected virtual IMvxIoCProvider InitializeIoC() => MvxIoCProvider.Initialize();

        protected abstract IMvxApplication CreateApp();

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter();

        /// <summary>
        /// "Visibility" from the Visibility plugin, and each converter class of the app's assemblies
        /// under its name less "ValueConverter" or "Converter".
        /// </summary>
        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            registry.AddOrOverwrite("Visibility", new MvxVisibilityValueConverter());
            foreach (var type in new[] { AppAssembly }.Concat(GetViewAssemblies()).Distinct().SelectMany(a => a.GetTypes())
                .Where(t => !t.IsAbstract && typeof(IMvxValueConverter).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
            {
                var name = type.Name.EndsWith("ValueConverter") ? type.Name.Substring(0, type.Name.Length - "ValueConverter".Length)
                    : type.Name.EndsWith("Converter") ? type.Name.Substring(0, type.Name.Length - "Converter".Length) : type.Name;
                registry.AddOrOverwrite(name, (IMvxValueConverter)Activator.CreateInstance(type));
            }
        }

        /// <summary>
        /// The base registers no target bindings here. MvvmCross registers its standard Android
        /// target bindings in this step, while this stub handles Click and plain properties inside
        /// MvxFullBinding.
        /// </summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        protected virtual void InitializeLastChance()
        {
        }
    }

    public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup
        where TApplication : class, IMvxApplication, new()
    {
        protected override Assembly AppAssembly => typeof(TApplication).Assembly;

        protected override IMvxApplication CreateApp() => Mvx.IoCProvider.IoCConstruct<TApplication>();
    }

    public static class MvxAndroidSetupSingleton
    {
        private static Type _setupType;

        public static void RegisterSetupType<TSetup>() where TSetup : MvxAndroidSetup => _setupType = typeof(TSetup);

        public static MvxAndroidSetup EnsureSingletonAvailable(global::Android.Content.Context applicationContext)
        {
            if (MvxAndroidSetup.Instance == null || MvxAndroidSetup.Instance.GetType() != _setupType)
                MvxAndroidSetup.Instance = (MvxAndroidSetup)Activator.CreateInstance(_setupType ?? throw new InvalidOperationException("No setup type registered"));
            return MvxAndroidSetup.Instance;
        }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    using MvvmCross.Platforms.Android.Core;

    public abstract class MvxAndroidApplication : Application
    {
        protected MvxAndroidApplication()
        {
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static MvxAndroidApplication Instance { get; private set; }

        protected void SetInstance() => Instance = this;
    }

    public abstract class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : MvxAndroidApplication
        where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxAndroidApplication()
        {
            RegisterSetup();
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            RegisterSetup();
        }

        protected virtual void RegisterSetup()
        {
            SetInstance();
            MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
        }
    }
}

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity => Device.TopActivity;
    }
}

namespace MvvmCross.Plugin.Visibility
{
    using System.Globalization;
    using global::Android.Views;

    /// <summary>
    /// True, a non-empty text, a non-zero number or any other object shows the view; false, null,
    /// empty and zero hide it.
    /// </summary>
    public class MvxVisibilityValueConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visible = value switch
            {
                null => false,
                bool b => b,
                string s => s.Length > 0,
                int i => i != 0,
                _ => true
            };
            return visible ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is ViewStates state && state == ViewStates.Visible;
    }
}

namespace MvvmCross.Plugin.Location
{
    internal static class NamespaceMarker
    {
    }
}

namespace MvvmCross.Core
{
    internal static class NamespaceMarker
    {
    }
}
