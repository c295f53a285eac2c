/*
 * Registers the core's repositories, web data services, application services, analytics manager
 * and incremental collection factory with the MvvmCross container, then names AppStart as the
 * start object. Every registration is lazy, so no implementation is built until something first
 * resolves its interface, and its constructor dependencies are looked up at that moment rather
 * than at registration.
 */
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Services;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Repositories;
using QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll;
using QUAMELIN.MyParcelLive.Core.WebServices.DataServices;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;

namespace QUAMELIN.MyParcelLive.Core.AppSetup
{
    /// <summary>
    /// The MvvmCross application of the core. Each service, repository, data service and manager
    /// is one lazily built instance, so state cached in a service (policies, the tracking number)
    /// is shared by every screen. The platform setup adds the dialog, partner-app navigation,
    /// messenger, presenter and dispatcher.
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            var ioc = Mvx.IoCProvider;

            // Construction waits for the first resolve, so the order of these registrations does
            // not matter for constructor injection: a type registered here can depend on one
            // registered further down.
            ioc.LazyConstructAndRegisterSingleton<ISetupRepository, SetupRepository>();
            ioc.LazyConstructAndRegisterSingleton<IApplicationSettingsRepository, ApplicationSettingsRepository>();
            ioc.LazyConstructAndRegisterSingleton<IAPIKeysRepository, APIKeysRepository>();
            ioc.LazyConstructAndRegisterSingleton<IUserRepository, UserRepository>();
            ioc.LazyConstructAndRegisterSingleton<IAddressRepository, AddressRepository>();
            ioc.LazyConstructAndRegisterSingleton<IAutoMatchRepository, AutoMatchRepository>();
            ioc.LazyConstructAndRegisterSingleton<ILastSearchesRepository, LastSearchesRepository>();
            // LegalPolicyRepository is registered under two interfaces, so code asking for either
            // one gets a LegalPolicyRepository.
            ioc.LazyConstructAndRegisterSingleton<ILegalPolicyRepository, LegalPolicyRepository>();
            ioc.LazyConstructAndRegisterSingleton<ILegalRepository, LegalPolicyRepository>();

            ioc.LazyConstructAndRegisterSingleton<IUserDataService, UserDataService>();
            ioc.LazyConstructAndRegisterSingleton<IAddressDataService, AddressDataService>();
            ioc.LazyConstructAndRegisterSingleton<ITrackingDataService, TrackingDataService>();
            ioc.LazyConstructAndRegisterSingleton<ILegalPolicyDataService, LegalPolicyDataService>();

            // AppStart's constructor takes IApplicationService, so this registration must exist
            // before the first screen opens.
            ioc.LazyConstructAndRegisterSingleton<IApplicationService, ApplicationService>();
            ioc.LazyConstructAndRegisterSingleton<IUserService, UserService>();
            ioc.LazyConstructAndRegisterSingleton<IProfileService, ProfileService>();
            ioc.LazyConstructAndRegisterSingleton<IAddressService, AddressService>();
            ioc.LazyConstructAndRegisterSingleton<ITrackingService, TrackingService>();
            ioc.LazyConstructAndRegisterSingleton<ILegalPolicyService, LegalPolicyService>();
            ioc.LazyConstructAndRegisterSingleton<IBarcodeValidationService, BarcodeValidationService>();
            ioc.LazyConstructAndRegisterSingleton<IRMTrackingService, RMTrackingService>();

            ioc.LazyConstructAndRegisterSingleton<ITealiumManager, TealiumManager>();
            ioc.LazyConstructAndRegisterSingleton<IIncrementalCollectionFactory, IncrementalCollectionFactory>();

            // Replaces the default start with AppStart, which the container builds with its
            // constructor parameters. The first screen is then chosen by
            // AppStart.NavigateToFirstViewModel rather than being a fixed view model.
            RegisterCustomAppStart<AppStart>();
        }
    }
}
