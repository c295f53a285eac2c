/*
 * Configures MvvmCross startup on Android for App: it marks the shared configuration as Android,
 * adds platform services to the IoC container, and registers one value converter and one button
 * binding. MvvmCross calls the overrides itself, building the container before the later
 * last-chance step that adds the dialog and navigation services. MainApplication ties the Android
 * application object to this setup.
 */
namespace QUAMELIN.MyParcelLive.Android
{
	using MvvmCross;
	using MvvmCross.Base;
	using MvvmCross.Binding.Bindings.Target.Construction;
	using MvvmCross.Converters;
	using MvvmCross.IoC;
	using MvvmCross.Logging;
	using MvvmCross.Platforms.Android.Core;
	using MvvmCross.Platforms.Android.Presenters;
	using MvvmCross.Platforms.Android.Views;
	using MvvmCross.Plugin.Location;
	using MvvmCross.Plugin.Messenger;
	using MvvmCross.Plugin.Visibility;
	using QUAMELIN.MyParcelLive.Android.CustomBindings;
	using QUAMELIN.MyParcelLive.Android.Helper;
	using QUAMELIN.MyParcelLive.Android.Interfaces;
	using QUAMELIN.MyParcelLive.Android.Views;
	using QUAMELIN.MyParcelLive.Android.Views.Components;
	using QUAMELIN.MyParcelLive.Core.AppSetup;
	using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
	using QUAMELIN.MyParcelLive.Core.Configuration;
	using QUAMELIN.MyParcelLive.Core.Constants;
	using QUAMELIN.MyParcelLive.Core.Converters;
	using System;

	public class Setup : MvxAndroidSetup<App>
	{
		public Setup()
		{
			// Set in the constructor, before MvvmCross runs any of the setup steps below.
			AppConfig.Platform = PlatformOS.Android;
		}

		public override MvxLogProviderType GetDefaultLogProviderType()
		{
			return MvxLogProviderType.Console;
		}

		protected override IMvxAndroidViewPresenter CreateViewPresenter()
		{
			// IoCConstruct fills the presenter's constructor dependencies, and registering that
			// same instance lets other code resolve the presenter MvvmCross uses.
			var presenter = Mvx.IoCProvider.IoCConstruct<CustomPresenter>();
			Mvx.IoCProvider.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
			return presenter;
		}

		protected override IMvxIoCProvider InitializeIoC()
		{
			var iocProvider = base.InitializeIoC();
			//Register our Local Fragment Tag Lookup
			iocProvider.ConstructAndRegisterSingleton<IFragmentTypeLookup, FragmentTypeLookup>();
			// MvxSingletonCache recipe
			iocProvider.RegisterSingleton<IMvxMessenger>(() => new MvxMessengerHub());
			return iocProvider;
		}

		protected override void InitializeLastChance()
		{
			base.InitializeLastChance();

			Mvx.IoCProvider.RegisterSingleton<IDialogService>(new DialogService());
			Mvx.IoCProvider.RegisterSingleton<IRMNavigationService>(new RMNavigationService());
		}

		protected override void FillValueConverters(IMvxValueConverterRegistry registry)
		{
			base.FillValueConverters(registry);
			// Bindings refer to the converter by this name, and AddOrOverwrite replaces any
			// converter already registered under it.
			registry.AddOrOverwrite("NotSetConverter", new NotSetConverter());
		}

		protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
		{
			// Lets bindings target a Button's Selected property through
			// MvxButtonSelectedTargetBinding.
			registry.RegisterPropertyInfoBindingFactory(typeof(MvxButtonSelectedTargetBinding), typeof(global::Android.Widget.Button), "Selected");
		}
	}

	[global::Android.App.ApplicationAttribute]
	public class MainApplication : MvxAndroidApplication<Setup, App>
	{
		public MainApplication()
		{
		}

		public MainApplication(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
		  : base(javaReference, transfer)
		{
			// Initialises the bundled SQLite provider, but only in this JNI-handle constructor and
			// not in the parameterless one.
			SQLitePCL.Batteries_V2.Init();
		}
	}
}
