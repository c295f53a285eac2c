/*
 * Runs the core view models inside TestApp and drives their commands as views would. Each test
 * then checks the screens recorded in Shown and Dialogs, the stored settings, and the analytics
 * sent. StartMainAsync brings the tab shell to the point where it has stored a token.
 * StartWithPoliciesAsync also downloads and saves the legal policies, then restarts with the data
 * kept, so screens read them from the database. Services are taken from TestApp.Get. The Analytics
 * class replaces Tealium's instance factory with one recording instance, so tests read what was
 * sent afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Plugin.Connectivity;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Core.ViewModels.SendTab;
using Tealium;
using Xunit;

namespace MyParcelLive.Tests.Core
{
    /// <summary>
    /// The app's start, the tab shell, the legal screens, the More tab and the Send tab.
    /// </summary>
    public class AppJobsTests
    {
        /// <summary>
        /// The platform's Tealium factory: one instance that records what it is sent.
        /// </summary>
        private sealed class Analytics : ITealiumInstanceFactory
        {
            /// <summary>
            /// Every CreateInstance returns this one instance, so everything sent lands in a single
            /// Sent list.
            /// </summary>
            public TealiumInstance Instance { get; } = new TealiumInstance();

            public ITealium CreateInstance() => Instance;
        }

        private static async Task<(TestApp App, MainViewModel Main)> StartMainAsync()
        {
            // The shell's start steps are called by hand, in this order, on a freshly started app.
            var app = await TestApp.StartAsync();
            var main = await app.OpenAsync<MainViewModel>();
            main.IsUserLoggedIn();
            await main.CreateTokenAsync();
            return (app, main);
        }

        /// <summary>
        /// The policies as the tab shell downloads them, then a restart, so that screens read them
        /// from the database.
        /// </summary>
        private static async Task<TestApp> StartWithPoliciesAsync()
        {
            // The first app is only used to download the policies. The restart keeps its data, so
            // screens read the saved policies.
            await StartMainAsync();
            var policies = TestApp.Get<ILegalPolicyService>();
            await policies.SavePoliciesAsync(await policies.DownloadPoliciesAsync());
            return await TestApp.StartAsync(keepData: true);
        }

        [Fact]
        public async Task The_first_start_shows_onboarding_and_closing_it_leads_to_the_tabs_for_good()
        {
            var app = await TestApp.StartAsync();
            // The app start chooses the first screen. On a first start this is onboarding.
            await TestApp.Get<IMvxAppStart>().StartAsync();
            var onboarding = await app.ScreenAsync<OnboardingViewModel>();

            await onboarding.CloseOnboardingCommand.ExecuteAsync();
            Assert.IsType<MainViewModel>(app.Shown.Last());

            app = await TestApp.StartAsync(keepData: true);
            await TestApp.Get<IMvxAppStart>().StartAsync();
            // The second start with the data kept shows the tabs alone, so onboarding is not
            // offered again.
            Assert.IsType<MainViewModel>(Assert.Single(app.Shown));
        }

        [Fact]
        public async Task The_tabs_get_a_token_then_chain_cookies_terms_and_the_service_alert()
        {
            var (app, main) = await StartMainAsync();
            // The shell's start stored a non-empty token.
            Assert.NotEqual(Guid.Empty, await TestApp.Get<IApplicationSettingsRepository>().GetAsync<Guid>(ApplicationSettingsKey.Token));

            // Each popup in the chain opens the next one: cookies lead to the terms, and the terms
            // lead to the service alert.
            await main.ShowCookiesConsentAsync();
            await (await app.ScreenAsync<CookieConsentViewModel>()).AcceptAllCommand.ExecuteAsync();
            await (await app.ScreenAsync<TermsAndConditionsPopupViewModel>()).AcceptCommand.ExecuteAsync();
            var alert = await app.ScreenAsync<ServiceAlertPopUpViewModel>();
            Assert.Contains("roadworks", alert.ServiceAlert);
            await alert.OkButtonClickCommand.ExecuteAsync();

            var settings = TestApp.Get<IApplicationService>();
            // After the chain, the terms are accepted and the cookie choices are set. There is no
            // pending alert update and no pending policy sync.
            Assert.Equal((true, true, false, false), (settings.UserAcceptedTermsConditions(), settings.IsCookiesPreferencesSet,
                settings.ServiceAlertUpdateAvailable, settings.ShouldSyncPolicyAPI()));
            // The ConfigID policy's Html carries the site key that the captcha page uses.
            Assert.Equal("stand-in-site-key-5f0c2a", (await TestApp.Get<ILegalPolicyService>().GetPolicyAsync("ConfigID")).Html);
            // Every popup has closed, and only the tab shell remains shown.
            Assert.IsType<MainViewModel>(Assert.Single(app.Shown));
        }

        [Fact]
        public async Task Switching_tabs_sends_analytics_once_performance_cookies_are_accepted()
        {
            var (_, main) = await StartMainAsync();
            var analytics = new Analytics();
            var tealium = TestApp.Get<ITealiumManager>();
            tealium.Initialize(analytics);

            // Before consent is granted, switching to tab "2" sends nothing.
            main.TrackTABViewsAndEvents("2");
            Assert.Empty(analytics.Instance.Sent);
            tealium.GrantFullConsent();
            main.TrackTABViewsAndEvents("2");

            // With consent, tab "2" sends one view, RegisterProfile, and one profile button event,
            // in that order.
            Assert.Equal(new[] { ("view", "RegisterProfile"), ("event", TealiumEventName.TealiumProfileButtonEvent) },
                analytics.Instance.Sent.Select(sent => (sent.Kind, sent.Name)));

            // The next start publishes the token made by the first as the visitor id.
            await main.CreateTokenAsync();
            // Tab "0" sends a single Track view whose visitorGUID must equal the stored token.
            main.TrackTABViewsAndEvents("0");
            var token = await TestApp.Get<IApplicationSettingsRepository>().GetAsync<Guid>(ApplicationSettingsKey.Token);
            Assert.Equal(token.ToString(), analytics.Instance.Sent.Single(sent => sent.Name == "Track").Data["visitorGUID"]);
        }

        [Fact]
        public async Task The_offline_banner_shows_while_offline_and_goes_once_the_api_answers()
        {
            var (app, main) = await StartMainAsync();
            // The connectivity plugin is the test implementation here, so IsConnected can be set
            // to raise the change.
            var connectivity = (ConnectivityImplementation)CrossConnectivity.Current;

            connectivity.IsConnected = false;
            // Going offline shows exactly one dialog, made of the modal's title and message joined
            // by ": ".
            Assert.Equal(Strings.InternetConnectionModalTitle + ": " + Strings.InternetConnectionModalMessage, Assert.Single(app.Dialogs));
            connectivity.IsConnected = true;
            // The dialog is removed asynchronously once the API answers, so the test polls instead
            // of asserting at once.
            await TestApp.WaitAsync(() => app.Dialogs.Count == 0);

            Assert.Empty(app.Dialogs);
        }

        [Fact]
        public async Task The_tabs_refresh_the_email_of_a_signed_in_user()
        {
            var (_, main) = await StartMainAsync();
            // A signed-in user is stored, and the static broker flag says so, before the shell
            // refreshes the email.
            await TestApp.Get<IUserRepository>().UpsertAsync(new UserDetailsTable("Ann", "Lee", "ann@example.com", "07700900001", true, false) { Token = Guid.NewGuid() });
            ProfileDataBroker.ISUserLoggedIn = true;

            await main.UserEmail();

            // The email is read back from the static broker, where UserEmail put it.
            Assert.Equal("ann@example.com", ProfileDataBroker.UserEmail);
        }

        [Fact]
        public async Task Cookie_preferences_are_saved_per_category_or_rejected_together()
        {
            var app = await StartWithPoliciesAsync();
            var more = await app.OpenAsync<MoreViewModel>();
            Assert.Equal("Version no: 5.2", more.AppVersion);
            var tealium = TestApp.Get<ITealiumManager>();

            await more.GoToReviewPolicyCommand.ExecuteAsync();
            var cookies = await app.ScreenAsync<CookieConsentViewModel>();
            // PreferenceCommand switches to the per-category choices. Saving with no choice made
            // sets the error instead of saving.
            cookies.PreferenceCommand.Execute();
            await cookies.SavePrefCommand.ExecuteAsync();
            Assert.True(cookies.ShowErrorMessage);
            cookies.AcceptPerformanceCommand.Execute();
            cookies.RejectMarketingCommand.Execute();
            await cookies.SavePrefCommand.ExecuteAsync();
            // Performance accepted and marketing rejected give the consent string "performance"
            // with an Accept status.
            Assert.Equal(("performance", CookieStatus.Accept), (tealium.GetConsentString(), tealium.GetUserConsent()));

            await more.GoToReviewPolicyCommand.ExecuteAsync();
            cookies = await app.ScreenAsync<CookieConsentViewModel>();
            await cookies.LaunchCookiePolicyCommand.ExecuteAsync();
            var page = await app.ScreenAsync<InAppWebViewModel>();
            // The page loads its HTML asynchronously, so the test waits until HtmlString is set.
            await TestApp.WaitAsync(() => page.HtmlString != null);
            Assert.Contains("<h1>Cookie policy</h1>", page.HtmlString);
            // A link to the privacy policy URL inside the cookie page opens a second web page with
            // that policy.
            await page.NativeUrlCommand.ExecuteAsync(StringConstants.PrivacyPolicyUrl);
            var privacy = await app.ScreenAsync<InAppWebViewModel>();
            await TestApp.WaitAsync(() => privacy.HtmlString != null);
            Assert.Contains("<h1>Privacy policy</h1>", privacy.HtmlString);
            await cookies.RejectAllCommand.ExecuteAsync();
            // Reject all clears the consent string and sets Reject, yet still counts as
            // preferences set.
            Assert.Equal(("", CookieStatus.Reject), (tealium.GetConsentString(), tealium.GetUserConsent()));
            Assert.True(TestApp.Get<IApplicationService>().IsCookiesPreferencesSet);
        }

        [Fact]
        public async Task Policy_pages_opened_before_any_policy_is_stored_keep_their_title_and_stop_loading()
        {
            // A fresh app has no stored policies.
            var app = await TestApp.StartAsync();
            var more = await app.OpenAsync<MoreViewModel>();
            await more.GoToReviewPolicyCommand.ExecuteAsync();
            await (await app.ScreenAsync<CookieConsentViewModel>()).LaunchCookiePolicyCommand.ExecuteAsync();
            var cookie = await app.ScreenAsync<InAppWebViewModel>();
            await TestApp.WaitAsync(() => !cookie.ShowSpinner);
            // With no policy stored, the page keeps its title, shows empty HTML and stops its
            // spinner.
            Assert.Equal((Strings.CookieTitle, ""), (cookie.Title, cookie.HtmlString));

            await (await app.OpenAsync<TermsAndConditionsViewModel>()).LaunchPrivacyPolicyCommand.ExecuteAsync();
            var privacy = await app.ScreenAsync<InAppWebViewModel>();
            await TestApp.WaitAsync(() => !privacy.ShowSpinner);
            Assert.Equal((Strings.PrivacyTitle, false), (privacy.Title, privacy.ShowSpinner));
        }

        [Fact]
        public async Task The_terms_are_read_from_the_stored_policies_and_accepted()
        {
            var app = await StartWithPoliciesAsync();
            var more = await app.OpenAsync<MoreViewModel>();

            await more.GoToTCsPageCommand.ExecuteAsync();
            var terms = await app.ScreenAsync<QuamelinTermsAndConditionsPageViewModel>();
            await TestApp.WaitAsync(() => !string.IsNullOrEmpty(terms.TermsAndConditions));
            Assert.Contains("<h1>Terms and conditions</h1>", terms.TermsAndConditions);
            await terms.LaunchPrivacyPolicyCommand.ExecuteAsync();
            // The privacy page opened from the terms carries the policy named PrivacyPolicy.
            Assert.Equal("PrivacyPolicy", ((InAppWebViewModel)app.Shown.Last()).LegalPolicy.Name);
            await terms.AcceptTCCommand.ExecuteAsync();

            Assert.True(TestApp.Get<IApplicationService>().UserAcceptedTermsConditions());
            // Accepting closes the terms page.
            Assert.DoesNotContain(terms, app.Shown);
        }

        [Fact]
        public async Task The_terms_popup_reviews_the_terms_before_they_are_accepted()
        {
            var app = await StartWithPoliciesAsync();
            var popup = await app.OpenAsync<TermsAndConditionsPopupViewModel>();

            // Review opens the full terms screen, where the terms are accepted.
            await popup.ReviewCommand.ExecuteAsync();
            var terms = await app.ScreenAsync<QuamelinTermsAndConditionsViewModel>();
            await terms.AcceptTCCommand.ExecuteAsync();

            Assert.True(TestApp.Get<IApplicationService>().UserAcceptedTermsConditions());
            // Accepting from the reviewed screen closes both the screen and the popup.
            Assert.DoesNotContain(app.Shown, screen => screen == popup || screen == terms);
        }

        [Fact]
        public async Task The_legal_repository_screens_show_and_accept_the_terms()
        {
            var app = await StartWithPoliciesAsync();
            var terms = await app.OpenAsync<TermsAndConditionsViewModel>();
            await TestApp.WaitAsync(() => !string.IsNullOrEmpty(terms.TermsAndConditions));
            Assert.Contains("<h1>Terms and conditions</h1>", terms.TermsAndConditions);
            await terms.LaunchPrivacyPolicyCommand.ExecuteAsync();
            var privacy = await app.ScreenAsync<InAppWebViewModel>();
            await TestApp.WaitAsync(() => !string.IsNullOrEmpty(privacy.HtmlString));
            Assert.Contains("<h1>Privacy policy</h1>", privacy.HtmlString);

            var dialog = await app.OpenAsync<TermsAndConditionDialogViewModel>();
            // The dialog opens the full terms screen and closes itself.
            await dialog.LaunchTermsAndConditionsCommand.ExecuteAsync();
            Assert.IsType<QuamelinTermsAndConditionsViewModel>(app.Shown.Last());
            Assert.DoesNotContain(dialog, app.Shown);
            // The earlier terms screen still accepts, and its command is run synchronously.
            terms.AcceptTCCommand.Execute();
            Assert.True(TestApp.Get<IApplicationService>().UserAcceptedTermsConditions());
        }

        [Fact]
        public async Task The_captcha_page_carries_the_downloaded_site_key()
        {
            var app = await StartWithPoliciesAsync();
            var captcha = await app.OpenAsync<CaptchaViewModel>();
            // The captcha page's HTML is filled asynchronously, from the site key that
            // StartWithPoliciesAsync saved.
            await TestApp.WaitAsync(() => !string.IsNullOrEmpty(captcha.HtmlString));

            Assert.Contains("stand-in-site-key-5f0c2a", captcha.HtmlString);
        }

        [Fact]
        public async Task The_faqs_and_offers_are_read_and_their_taps_recorded()
        {
            var app = await TestApp.StartAsync();
            var analytics = new Analytics();
            TestApp.Get<ITealiumManager>().Initialize(analytics);
            // Consent is granted before the offers are opened, so the reward tap is sent and the
            // consent string lists both categories.
            TestApp.Get<ITealiumManager>().GrantFullConsent();
            var more = await app.OpenAsync<MoreViewModel>();

            await more.GoToFAQsPageCommand.ExecuteAsync();
            var faqs = await app.ScreenAsync<FAQViewModel>();
            await faqs.NavigateToFAQ7Command.ExecuteAsync();
            // Leaving FAQ 7 returns to the FAQ list.
            await (await app.ScreenAsync<FAQ7ViewModel>()).NavigateBackToFAQCommand.ExecuteAsync();
            Assert.IsType<FAQViewModel>(app.Shown.Last());

            await more.GoToMarketingPageCommand.ExecuteAsync();
            var offers = await app.ScreenAsync<MarketingViewModel>();
            offers.RecordTealiumEventForReward();
            Assert.Equal("performance,marketing", offers.TealiumConsent);
            await offers.NavigateBackToMoreCommand.ExecuteAsync();
            var postingDates = await app.OpenAsync<LastPostingDatesViewModel>();
            await postingDates.NavigateBackToMarketingCommand.ExecuteAsync();

            Assert.Contains(TealiumEventName.OffersAndDiscountsJoinRewards4UEvent, analytics.Instance.Sent.Select(sent => sent.Name));
            // Going back closes both the offers screen and the posting dates screen.
            Assert.DoesNotContain(app.Shown, screen => screen == offers || screen == postingDates);
        }

        [Fact]
        public async Task A_quick_quote_checks_both_postcodes_on_the_service_and_the_size_limits()
        {
            var (app, _) = await StartMainAsync();
            var send = await app.OpenAsync<SendViewModel>();
            send.SendingFrom = "ZX1 4AB";
            send.SelectCountryItemCommand.Execute(send.Items.First(country => country.Name == "United Kingdom"));
            send.IsUKDestination = true;
            send.UKPostCode = "ZX9 7CD";
            (send.Weight, send.Length, send.Width, send.Height) = ("2", "40", "30", "20");

            await send.GetQuickQuoteCommand.ExecuteAsync();
            // Both postcodes are checked on the service, and each returns a code. Navigation is
            // allowed only when both are valid.
            Assert.Equal((true, "219", "219"), (send.CanNavigate, send.SendingFromCode, send.SendingToCode));

            send.UKPostCode = "ZZ1 1ZZ";
            // An unknown destination postcode blocks navigation and files the postcode error under
            // the UKPostCode key.
            await send.GetQuickQuoteCommand.ExecuteAsync();
            Assert.Equal((false, Strings.PostcodeError), (send.CanNavigate, send.Errors["UKPostCode"]));
        }
    }
}
