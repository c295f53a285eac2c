/*
 * Drives the device app through Phone. Each test starts a fresh process, usually already on the
 * track tab, types commands and asserts on the lines the device prints. WaitFor consumes output in
 * order, so each assertion sees only what was printed between the previous wait and its marker.
 * Track and LastScreen are the shared helpers: Track searches a number and returns the output
 * through a given last line, and LastScreen keeps only the final screen once output has stopped.
 * The two terms tests keep the home directory of a disposed phone and start a second phone on it
 * to check what survives a restart.
 */
using Xunit;

namespace MyParcelLive.Tests.Droid
{
    /// <summary>
    /// The track, More and legal screens' jobs, done on the device as a user does them, against the
    /// parcels and policies of the API stand-in.
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// Searches a tracking number from the track tab and waits for the line the parcel's screen
        /// shows last.
        /// </summary>
        private static string Track(Phone phone, string number, string lastLine)
        {
            // Waiting for the search screen first means the input field is on screen before the
            // number is typed into it.
            phone.Do("tap track_parcel_button").WaitFor("LastSearchesView");
            // Typing and tapping search go into the device's input back to back, with no wait
            // between them, and are handled in the order written.
            phone.Do($"type tracking_number_input {number}").Do("tap track_search_button");
            // Returns everything from the search screen through lastLine, so callers can assert on
            // any earlier line of the parcel's screen. WaitFor fails the test if lastLine never
            // appears within its timeout.
            return phone.WaitFor(lastLine);
        }

        /// <summary>
        /// The last screen the device printed, once it has settled.
        /// </summary>
        private static string LastScreen(Phone phone)
        {
            // Settle returns only once output has stopped growing for a quiet period, and it marks
            // every line as read.
            var printed = phone.Settle();
            // Cuts the text at the final screen header. If nothing printed contains "== ",
            // LastIndexOf gives -1 and Substring throws.
            return printed.Substring(printed.LastIndexOf("== "));
        }

        /// <summary>
        /// Waiting for row [1] of the consignment makes sure the whole item list is printed before
        /// a row is picked. Row 0 of the list then opens parcel ...201 rather than ...202.
        /// </summary>
        [Fact]
        public void An_item_picked_from_a_consignment_opens_that_parcel()
        {
            using var phone = Phone.StartOnTrackTab();
            Track(phone, "MPL0000000200", "[1] MPL0000000202 | Delivered");

            phone.Do("item consignment_items 0");

            // The text returned here runs from the item pick through the new screen's event list,
            // so it holds that screen's title and summary.
            var screen = phone.WaitFor("track_parcel_events");
            Assert.Contains("PageTitle TextView \"MPL0000000201\"", screen);
            Assert.Contains("track_parcel_summary TextView \"The first box of your order is on its way.\"", screen);
        }

        /// <summary>
        /// In transit, out for delivery and delivered parcels each open their own screen.
        /// </summary>
        [Theory]
        [InlineData("MPL0000000101", new[] { "== MainView > TrackParcelView ==", "track_parcel_summary TextView \"Your parcel is on its way to the Lindenford delivery office.\"",
            "track_parcel_events MvxListView (2 rows)", "[0] Friday 14 March 2025, 06:40", "[1] Thursday 13 March 2025, 18:05" })]
        [InlineData("MPL0000000102", new[] { "== MainView > ParcelLiveView", "parcel_live_time_slot TextView \"10:15 - 11:15\"", "parcel_live_driver TextView \"Robin\"",
            "[0] marker \"Robin\" (52.3032,-2.1001)", "[1] marker \"7, Larkspur Lane, Lindenford, ZX1 4AB\" (52.3053,-2.1038)" })]
        [InlineData("MPL0000000103", new[] { "== MainView > ParcelHistoryView ==", "parcel_history_date TextView \"Wednesday 12 March 2025, 11:32\"",
            "parcel_history_signature ImageView image (70 bytes)", "[1] Wednesday 12 March 2025, 07:48" })]
        public void A_searched_number_shows_its_parcel_on_the_screen_for_its_state(string number, string[] shown)
        {
            using var phone = Phone.StartOnTrackTab();

            // WaitFor stops at the last expected line, so every other expected line must be
            // printed before it to appear in screen. For ...101 the wait ends at the second event
            // row, after the header, summary and list size.
            var screen = Track(phone, number, shown[^1]);

            foreach (var line in shown)
                Assert.Contains(line, screen);
        }

        /// <summary>
        /// Walks More, then the FAQs, then the offers, checking one FAQ answer and the two links
        /// the offers screen hands out.
        /// </summary>
        [Fact]
        public void An_faq_opens_from_more_and_the_offers_open_in_the_browser()
        {
            using var phone = Phone.StartOnTrackTab();
            phone.Do("tap More").Do("tap more_faqs").WaitFor("FAQView");

            phone.Do("tap faq_question_2");
            Assert.Contains("faq_answer TextView \"Use the PIN printed on the card we left.\"", phone.WaitFor("faq_answer"));

            // The action bar title leads back to the FAQ list, and BackButton leads from there to
            // the More tab, so the offers are opened from More.
            phone.Do("tap fr_custom_action_bar_title").WaitFor("FAQView");
            phone.Do("tap BackButton").WaitFor("MoreView");
            phone.Do("tap more_offers").WaitFor("marketing_marketplace_link");
            // "opened:" marks a link handed out of the app. The consent query lists both
            // categories because StartOnTrackTab tapped Accept all.
            Assert.Contains("https://send.shipping.example/rewards4u?consent=performance,marketing", phone.Do("tap marketing_rewards_link").WaitFor("opened:"));
            // back returns from the browser to the offers screen, which must show again before its
            // second link is tapped.
            phone.Do("back").WaitFor("marketing_marketplace_link");
            Assert.Contains("https://www.shipping.example/marketplace-shipping?consent=performance,marketing", phone.Do("tap marketing_marketplace_link").WaitFor("opened:"));
        }

        /// <summary>
        /// Without the partner app a partner number offers its store; back from the store with the
        /// app installed, the app asks before leaving for it, and Cancel stays.
        /// </summary>
        [Fact]
        public void A_partner_number_offers_the_store_then_the_installed_partner_app()
        {
            using var phone = Phone.StartOnTrackTab();
            // A partner number's screen ends with the download button when the partner app is not
            // installed.
            Track(phone, "AB123456789GB", "FrTrackRMDetails_ButtonDownload");
            Assert.Contains("opened: android.intent.action.VIEW https://play.google.com/store/apps/details?id=com.example.trackerapp.droid",
                phone.Do("tap FrTrackRMDetails_ButtonDownload").WaitFor("opened:"));

            // The package is installed while the store is in front. Coming back from the store
            // then raises the leaving-the-app alert.
            phone.Do("install com.example.trackerapp.droid").Do("back").WaitFor("-- alert: You are leaving this app --");
            // Cancel leads back to the search screen, and nothing has been opened by the time its
            // list is printed.
            Assert.DoesNotContain("opened:", phone.Do("tap Cancel").WaitFor("last_searches_list"));
            // The number is still in the field. Searching again now offers to open the installed
            // app instead of the store.
            phone.Do("tap track_search_button").WaitFor("[Open app]");

            // The installed app is started with a MAIN intent and a link that carries the searched
            // number.
            Assert.Contains("opened: android.intent.action.MAIN com.example.trackerapp.droid com.example.trackerapp.droid://track-your-item#/tracking-results/AB123456789GB",
                phone.Do("tap Open app").WaitFor("opened:"));
        }

        /// <summary>
        /// Offline while the store is in front, the no connection dialog is under the partner app's
        /// question on return; back online it goes, and the question stays.
        /// </summary>
        [Fact]
        public void The_no_connection_dialog_goes_back_online_from_under_a_later_dialog()
        {
            using var phone = Phone.StartOnTrackTab();
            Track(phone, "AB123456789GB", "FrTrackRMDetails_ButtonDownload");
            phone.Do("tap FrTrackRMDetails_ButtonDownload").WaitFor("opened:");
            // The device goes offline while the store is in front. The text returned covers the
            // return trip through [Open app], including the no connection alert printed on the
            // way.
            var offline = phone.Do("offline").Do("install com.example.trackerapp.droid").Do("back").WaitFor("[Open app]");

            // Only the final screen printed after going online is kept, so earlier alerts in the
            // output don't count against it.
            var screen = LastScreen(phone.Do("online"));

            Assert.Contains("-- alert: No internet connection --", offline);
            Assert.DoesNotContain("No internet connection", screen);
            Assert.Contains("[Open app]", screen);
        }

        [Fact]
        public void Terms_accepted_on_the_reviewed_page_close_it_and_are_not_asked_again()
        {
            // home is kept outside the using block so that a second phone can start on the same
            // data once the first has quit.
            string home;
            using (var phone = Phone.StartPastConsent())
            {
                phone.Do("tap terms_popup_review");
                // Waiting for a sentence of the terms text ensures the reviewed page has loaded
                // before the accept button is tapped.
                phone.WaitFor("The app shows tracking information as the delivery service holds it.");

                phone.Do("tap AcceptTermsButton");

                // No dialog may remain on the final screen once the terms are accepted from the
                // page.
                Assert.DoesNotContain("-- dialog", LastScreen(phone));
                home = phone.Home;
            }

            // The restarted phone starts without onboarding or consent and reaches the track home
            // screen directly.
            using var again = new Phone(home);
            var screen = again.WaitFor("TrackHomeView");
            // Appending Settle also covers anything printed after the home screen, so a popup
            // shown late still fails the test.
            Assert.DoesNotContain("TermsAndConditionsPopupView", screen + again.Settle());
        }

        [Fact]
        public void Back_on_the_terms_popup_closes_the_app_and_the_terms_are_asked_again()
        {
            string home;
            using (var phone = Phone.StartPastConsent())
            {
                // Back on the terms popup closes the app. The phone is then disposed, which sends
                // nothing further because the process has exited.
                phone.Do("back").WaitFor("(the app is closed)");
                home = phone.Home;
            }

            using var again = new Phone(home);
            // The terms were never accepted, so a start on the same home shows the popup again.
            again.WaitFor("-- dialog TermsAndConditionsPopupView --");
        }

        [Fact]
        public void The_service_alert_follows_the_terms_and_closes_with_ok()
        {
            using var phone = Phone.StartPastConsent();

            // Accepting the terms brings up the service alert, and its text is captured through
            // the alert's text line.
            var alert = phone.Do("tap terms_popup_accept").WaitFor("service_alert_text");
            phone.Do("tap service_alert_ok");

            Assert.Contains("\"Deliveries around Lindenford may be late on Monday because of roadworks on Market Street.\"", alert);
            // After OK, no dialog remains on the final screen.
            Assert.DoesNotContain("-- dialog", LastScreen(phone));
        }
    }
}
