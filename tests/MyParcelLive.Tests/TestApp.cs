using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.AppSetup;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace MyParcelLive.Tests
{
    /// <summary>
    /// The app as the platform setup builds it: App's registrations plus a device that presents
    /// view models, answers dialogs and records the links it is asked to open. The API stand-in
    /// runs in-process on a free loopback port, and both outside addresses point at it.
    /// </summary>
    internal sealed class TestApp : IMvxViewPresenter, IDialogService, IRMNavigationService
    {
        private static readonly Lazy<string> ServerUrl =
            new Lazy<string>(() => global::MyParcelLive.ApiServer.ApiServer.Start("http://127.0.0.1:0").Urls.First());

        private static readonly HttpClient Http = new HttpClient();

        public List<IMvxViewModel> Shown { get; } = new List<IMvxViewModel>();
        public List<string> Dialogs { get; } = new List<string>();
        public List<string> Opened { get; } = new List<string>();

        /// <summary>
        /// The button each dialog is answered with: true is OK.
        /// </summary>
        public bool? Answer { get; set; } = true;

        public bool InstalledApp { get; set; }

        public static string Url => ServerUrl.Value;

        /// <summary>
        /// A fresh container, database and settings, as on a newly installed phone; with keepData
        /// the app starts again on the data of the last run.
        /// </summary>
        public static async Task<TestApp> StartAsync(bool keepData = false)
        {
            AppConfig.Platform = PlatformOS.Android;
            AppConfig.ApiBaseUrl = Url + "/api/";
            AppConfig.ReachabilityProbeUrl = Url + "/";
            if (!keepData)
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "settings.json"));
            ProfileDataBroker.ISUserLoggedIn = false;
            ProfileDataBroker.RegistrationFlow = null;
            MainViewModel.ShouldDisplayAccountConfirmationPopup = false;
            MainViewModel.ShouldDisplayAccountRecoveryPopup = false;

            var app = new TestApp();
            var ioc = MvxIoCProvider.Initialize();
            var dispatcher = new MvxMainThreadAsyncDispatcher(null);
            ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
            ioc.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
            ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            ioc.RegisterSingleton<IMvxViewPresenter>(app);
            ioc.RegisterSingleton<IDialogService>(app);
            ioc.RegisterSingleton<IRMNavigationService>(app);
            var mvxApp = new App();
            ioc.RegisterSingleton<IMvxApplication>(mvxApp);
            mvxApp.Initialize();

            // As the tab screen's view sets up storage.
            var appService = Get<IApplicationService>();
            await appService.InitializeDbAsync();
            if (!keepData)
                await Get<ISetupRepository>().DeleteAllTablesAsync();
            await appService.ImportAppDataAsync();
            return app;
        }

        public static T Get<T>() where T : class => Mvx.IoCProvider.Resolve<T>();

        /// <summary>
        /// Opens a screen as navigation does and waits for its Initialize.
        /// </summary>
        public async Task<T> OpenAsync<T>() where T : IMvxViewModel
        {
            await Get<IMvxNavigationService>().Navigate<T>();
            return await ScreenAsync<T>();
        }

        /// <summary>
        /// The latest screen of type T, once shown and initialised; it may be shown by work the
        /// test did not await (a message handler).
        /// </summary>
        public async Task<T> ScreenAsync<T>() where T : IMvxViewModel
        {
            await WaitAsync(() => Shown.OfType<T>().Any());
            var screen = Shown.OfType<T>().LastOrDefault()
                ?? throw new InvalidOperationException($"{typeof(T).Name} not shown; dialogs: {string.Join(" | ", Dialogs)}");
            await AppearAsync(screen);
            await screen.InitializeTask;
            return screen;
        }

        /// <summary>
        /// Calls ViewAppearing on a UI thread of the test's own, as the phone does, and runs the
        /// work its awaits post back there until it is done.
        /// </summary>
        public static async Task AppearAsync(IMvxViewModel screen)
        {
            var ui = new UiContext();
            ui.Run(screen.ViewAppearing);
            await WaitAsync(() => ui.Run(() => { }));
        }

        /// <summary>
        /// Waits up to five seconds for work the screens start without awaiting it.
        /// </summary>
        public static async Task WaitAsync(Func<bool> done)
        {
            for (var i = 0; i < 100 && !done(); i++)
                await Task.Delay(50);
        }

        /// <summary>
        /// The last PIN the service sent to this phone number.
        /// </summary>
        public static async Task<string> PinSentToAsync(string phone, string serverUrl = null)
        {
            var outbox = await Http.GetStringAsync((serverUrl ?? Url) + "/outbox");
            return Regex.Matches(outbox, "\"To\":\"" + Regex.Escape(phone) + "\",\"Text\":\"Your PIN is (\\d+)\"").Last().Groups[1].Value;
        }

        /// <summary>
        /// Registers through the screens a user goes through: token, registration, captcha, PIN.
        /// </summary>
        public async Task RegisterAsync(string phone)
        {
            var main = await OpenAsync<MainViewModel>();
            main.IsUserLoggedIn();
            await main.CreateTokenAsync();

            var registration = await OpenAsync<RegistrationViewModel>();
            registration.FirstName = "Ann";
            registration.LastName = "Lee";
            registration.Email = "ann" + phone.Replace(" ", "") + "@example.com";
            registration.PhoneNumber = phone;
            await registration.NavigateToPinVerificationCommand.ExecuteAsync();
            var captcha = await ScreenAsync<QUAMELIN.MyParcelLive.Core.ViewModels.Common.CaptchaViewModel>();
            await captcha.VerifyCaptchaCommand.ExecuteAsync("solved-captcha");

            var pin = await ScreenAsync<QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification.PinVerificationViewModel>();
            pin.PinCode = await PinSentToAsync(phone);
            await pin.ConfirmPinCommand.ExecuteAsync();
        }

        /// <summary>
        /// Registers, then gives a house of the postcode (7 of the first street of ZX1 4AB unless
        /// told) and no other place.
        /// </summary>
        public async Task RegisterWithAddressAsync(string phone, string postcode = "ZX1 4AB", string house = "7")
        {
            await RegisterAsync(phone);
            var search = await ScreenAsync<SearchPostcodeViewModel>();
            search.Postcode = postcode;
            await search.NavigateToPostcodeListCommand.ExecuteAsync();
            var list = await ScreenAsync<PostcodeListViewModel>();
            await list.ShowPostcodeDetailsCommand.ExecuteAsync(list.Items.First(item => item.StreetAddress.StartsWith(house + ",")));
            var address = await ScreenAsync<QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress.DeliveryAddressViewModel>();
            address.DriverNotes = "Ring twice";
            await address.NavigateNextCommand.ExecuteAsync();
        }

        /// <summary>
        /// The profile as the service holds it for this app's token.
        /// </summary>
        public static async Task<QUAMELIN.MyParcelLive.Core.WebServices.Models.UserProfileData> ServerProfileAsync()
        {
            var token = await Get<QUAMELIN.MyParcelLive.Core.Persistence.Interfaces.IApplicationSettingsRepository>()
                .GetAsync<Guid>(QUAMELIN.MyParcelLive.Core.Application.Models.ApplicationSettingsKey.Token);
            return (await Get<QUAMELIN.MyParcelLive.Core.WebServices.Interfaces.IUserDataService>().GetUserDetailsAsync(token)).UserProfileData;
        }

        /// <summary>
        /// Keeps what is posted to it until Run, and counts the async void methods started on it.
        /// </summary>
        private sealed class UiContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<(SendOrPostCallback Callback, object State)> _posted = new ConcurrentQueue<(SendOrPostCallback, object)>();
            private int _running;

            public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue((d, state));

            public override void OperationStarted() => Interlocked.Increment(ref _running);

            public override void OperationCompleted() => Interlocked.Decrement(ref _running);

            /// <summary>
            /// Runs the action, then the work posted so far; true once nothing started here runs.
            /// </summary>
            public bool Run(Action action)
            {
                var previous = Current;
                SetSynchronizationContext(this);
                try
                {
                    action();
                    while (_posted.TryDequeue(out var work))
                        work.Callback(work.State);
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
                return Volatile.Read(ref _running) == 0;
            }
        }

        public Task<bool> Show(MvxViewModelRequest request)
        {
            Shown.Add(((MvxViewModelInstanceRequest)request).ViewModelInstance);
            return Task.FromResult(true);
        }

        public Task<bool> Close(IMvxViewModel viewModel) => Task.FromResult(Shown.Remove(viewModel));

        public Task<bool?> ShowAsync(string title, string message, string okContent = null, string cancelContent = null, bool okBeforeCancel = false)
        {
            Dialogs.Add(title + ": " + message);
            return Task.FromResult(Answer);
        }

        public void ShowDialogWithoutButtons(string title, string message) => Dialogs.Add(title + ": " + message);

        public void Dismiss() => Dialogs.Clear();

        public bool IsInternetConnDialogDisplayed() => Dialogs.Count > 0;

        public bool IsRMAppInstalled(string appName) => InstalledApp;

        public void RedirectToStore(string url) => Opened.Add(url);

        public void RedirectToWeb(string url) => Opened.Add(url);

        public void RedirectToRMApp(string url, string appName) => Opened.Add(string.IsNullOrEmpty(url) ? appName : url);
    }
}
