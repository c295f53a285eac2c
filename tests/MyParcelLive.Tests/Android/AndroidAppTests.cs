/*
 * Drives the app on a Phone through what a user does and checks the screen text that WaitFor and
 * Settle return. The journeys covered are onboarding, cookie consent, registration with a texted
 * PIN, profile edits, tracking, going offline, a quote and Back navigation. Each test opens its
 * own Phone and disposes it at the end, and most start through Phone.StartOnTrackTab.
 * StartRegistration stops on the PIN screen, and RegisterAsync builds on it to finish a whole
 * registration, so tests that need a registered user call RegisterAsync first. Steps are command
 * strings passed to Do, and a step usually waits for a marker of the expected screen before the
 * next one runs.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace MyParcelLive.Tests.Droid
{
    /// <summary>
    /// The screens' jobs, done on the device as a user does them.
    /// </summary>
    public class AndroidAppTests
    {
        /// <summary>
        /// Gives StartRegistration the random digits of a new phone number.
        /// </summary>
        private static readonly Random Numbers = new Random();

        /// <summary>
        /// Fills in the registration form for a new user and solves the captcha; ends on the PIN
        /// screen.
        /// </summary>
        private static string StartRegistration(Phone phone, string number = null)
        {
            // A given number is used as it is. Otherwise Next returning 123456 gives 07700123456,
            // eleven digits; Next's upper bound is exclusive, so the random part runs from 100000
            // to 999998.
            number ??= "07700" + Numbers.Next(100000, 999999);
            phone.Do("tap Profile").WaitFor("create_account_register");
            phone.Do("tap Register").WaitFor("RegistrationView");
            phone.Do("type first_name_input Ann").Do("type last_name_input Lee").Do($"type email_input ann{number}@example.com").Do($"type phone_number_input {number}");
            phone.Do("tap continue_button").WaitFor("dialog CaptchaView");
            // Posts a token to the page's captchahandler as the captcha would; only then does the
            // flow move on to the PIN screen.
            phone.Do("js captchahandler.postMessage solved-token").WaitFor("PinVerificationView");
            // The number is returned so that the caller can fetch the PIN texted to it.
            return number;
        }

        /// <summary>
        /// Registers a new user with the PIN the service texted, the first address of ZX1 4AB and
        /// no extra preferences; ends on the profile.
        /// </summary>
        private static async Task<string> RegisterAsync(Phone phone, string number = null)
        {
            // The number StartRegistration returns, given or new, is the one whose PIN is fetched
            // next.
            number = StartRegistration(phone, number);
            // The PIN is asked for only after StartRegistration has submitted the form for this
            // number.
            phone.Do($"type pin_input {await Phone.PinSentToAsync(number)}").Do("tap confirm_button").WaitFor("SearchPostcodeView");
            // Waits for the first row of the address list before picking item 0, so the pick is
            // not made on a list that is still empty.
            phone.Do("type postcode_input ZX1 4AB").Do("tap find_address_button").WaitFor("[0] 3, Larkspur Lane");
            phone.Do("item postcode_list 0").WaitFor("DeliveryAddressView");
            phone.Do("tap next_button").WaitFor("AdditionalAddressView");
            phone.Do("tap addresses_finish").WaitFor("Registration complete");
            // The completion alert has to be dismissed with OK before the profile shows.
            phone.Do("tap OK").WaitFor("ProfileView");
            return number;
        }

        [Fact]
        public void First_start_shows_onboarding_then_the_track_tab_under_cookie_consent()
        {
            using var phone = new Phone();
            phone.WaitFor("== OnboardingView > OnboardingAutoTrackView ==");
            phone.Do("tap Continue").WaitFor("OnboardingOffersDiscountsView");

            // Ends with the consent dialog open; the returned screen text also holds what lies
            // under it.
            var screen = phone.Do("tap Get started").WaitFor("-- dialog CookiesConsentView --");

            Assert.Contains("== MainView > TrackHomeView ==", screen);
            // The star marks the selected tab.
            Assert.Contains("tabs TabWidget: *Track | Send | Profile | More", screen);
        }

        [Fact]
        public void Accepting_the_cookies_closes_consent_and_it_is_not_asked_again()
        {
            string home;
            // The first phone is disposed at the end of this block, before the second one starts
            // from the same Home.
            using (var phone = new Phone())
            {
                phone.WaitFor("continueButton");
                phone.Do("tap Continue").Do("tap Get started").WaitFor("AddMoreButton");
                // Settle's screen must no longer hold the consent dialog once all cookies are
                // accepted.
                Assert.DoesNotContain("CookiesConsentView", phone.Do("tap Accept all").Settle());
                // Kept so that the second Phone starts on the app data the first one left, which
                // includes the accepted consent.
                home = phone.Home;
            }

            using var again = new Phone(home);
            var screen = again.WaitFor("TrackHomeView");
            // Both the first screen and the settled one are checked, so a consent dialog that
            // appears late is also caught.
            Assert.DoesNotContain("CookiesConsentView", screen + again.Settle());
        }

        [Fact]
        public async Task Registering_with_the_texted_pin_shows_the_new_profile()
        {
            using var phone = Phone.StartOnTrackTab();

            var number = await RegisterAsync(phone);

            var profile = phone.WaitFor("profile_phone_number");
            // Ann is the first name StartRegistration typed.
            Assert.Contains("profile_first_name TextView \"Ann\"", profile);
            Assert.Contains(number, profile);
        }

        [Fact]
        public async Task A_wrong_pin_keeps_the_user_on_the_pin_screen()
        {
            using var phone = Phone.StartOnTrackTab();
            var number = StartRegistration(phone);
            var pin = await Phone.PinSentToAsync(number);

            // Chooses a PIN sure to differ from the texted one: 000000, or 111111 when 000000 is
            // the texted PIN.
            phone.Do("type pin_input " + (pin == "000000" ? "111111" : "000000")).Do("tap confirm_button");

            var screen = phone.Settle();
            // The postcode search is the screen a right PIN leads to.
            Assert.DoesNotContain("SearchPostcodeView", screen);
            Assert.Contains("PinVerificationView", screen);
        }

        [Fact]
        public async Task Closing_the_registration_after_the_pin_shows_the_new_profile_on_the_profile_tab()
        {
            using var phone = Phone.StartOnTrackTab();
            var number = StartRegistration(phone);
            // Stops after the PIN, on the postcode search, without choosing an address.
            phone.Do($"type pin_input {await Phone.PinSentToAsync(number)}").Do("tap confirm_button").WaitFor("SearchPostcodeView");

            // Tapping LinkLayout leaves the registration, and the profile tab is then selected.
            Assert.Contains("== MainView > ProfileView ==", phone.Do("tap LinkLayout").WaitFor("tabs TabWidget: Track | Send | *Profile"));
            phone.Do("tap Track").WaitFor("tabs TabWidget: *Track");
            // The profile is still shown after switching to Track and back, not the register
            // screen.
            Assert.Contains("== MainView > ProfileView ==", phone.Do("tap Profile").WaitFor("tabs TabWidget: Track | Send | *Profile"));
        }

        [Fact]
        public async Task Changing_the_first_name_shows_it_on_the_profile()
        {
            using var phone = Phone.StartOnTrackTab();
            await RegisterAsync(phone);

            phone.Do("tap profile_first_name").WaitFor("EditFirstNameView");
            // The new name is saved from the edit screen, which then returns to the profile.
            phone.Do("type first_name_input Anna").Do("tap save_button");

            Assert.Contains("profile_first_name TextView \"Anna\"", phone.WaitFor("profile_first_name TextView \"Anna\""));
        }

        [Fact]
        public async Task A_safe_place_chosen_on_the_profile_is_shown_there()
        {
            using var phone = Phone.StartOnTrackTab();
            await RegisterAsync(phone);

            // A newly registered user has no safe place, so the field reads Not set.
            phone.Do("tap deliveryInfoTab").WaitFor("profile_safe_place TextView \"Not set\"");
            // Waits for row 2 of the list before picking it.
            phone.Do("tap profile_safe_place").WaitFor("[2] Greenhouse");
            phone.Do("item safe_place_list 2").Do("type safe_place_notes_input behind the bin").Do("tap save_button");

            phone.WaitFor("profile_safe_place TextView \"Greenhouse\"");
        }

        [Fact]
        public async Task Tapping_a_post_office_marker_makes_it_the_preferred_one()
        {
            using var phone = Phone.StartOnTrackTab();
            await RegisterAsync(phone);

            phone.Do("tap deliveryInfoTab").Do("tap profile_post_office").WaitFor("marker \"Marrowby Post Office\"");
            // Picks the marker at index 1 and waits until it is drawn with alpha 1 before saving.
            phone.Do("item PostOfficeMapCanvas 1").WaitFor("marker \"Marrowby Post Office\" (52.3309,-2.0521) alpha 1");
            phone.Do("tap save_button");

            phone.WaitFor("profile_post_office TextView \"Marrowby Post Office\"");
        }

        [Fact]
        public async Task The_parcels_sent_to_the_users_phone_and_postcode_are_listed_on_the_track_tab()
        {
            using var phone = Phone.StartOnTrackTab();
            // A fixed number is used here, so the parcels sent to it and to ZX1 4AB can be
            // expected on the track tab.
            await RegisterAsync(phone, "07700900123");

            // Waiting for row 2 means all three parcels have been listed.
            var screen = phone.Do("tap Track").WaitFor("[2] MPL0000000103");

            Assert.Contains("fr_track_home_automatch_items IncrementalListView (3 rows)", screen);
            Assert.Contains("[0] MPL0000000101 | In transit", screen);
        }

        [Fact]
        public async Task Deleting_the_account_brings_back_the_register_screen()
        {
            using var phone = Phone.StartOnTrackTab();
            await RegisterAsync(phone);

            // Deleting asks first in an alert, and nothing is deleted until OK is tapped.
            phone.Do("tap profile_delete_account").WaitFor("-- alert: Delete account --");
            phone.Do("tap OK");

            phone.WaitFor("== MainView > CreateAccountView ==");
        }

        [Fact]
        public void Going_offline_shows_the_no_connection_dialog_until_back_online()
        {
            using var phone = Phone.StartOnTrackTab();
            // Settles first, so that the alert seen next comes from going offline and not from
            // start-up.
            phone.Settle();

            phone.Do("offline").WaitFor("-- alert: No internet connection --");
            phone.Do("online");

            // After going back online, the no-connection alert must be gone once the screen
            // settles.
            Assert.DoesNotContain("No internet connection", phone.Settle());
        }

        /// <summary>
        /// The United Kingdom is the destination from the start, and asks for a valid UK postcode.
        /// Asked after the user has left the tab and come back, the quote opens once: Back returns
        /// to the app.
        /// </summary>
        [Fact]
        public void A_quote_for_a_uk_parcel_opens_in_the_browser()
        {
            using var phone = Phone.StartOnTrackTab();
            phone.Do("tap Send").WaitFor("SendView");
            // Leaves the Send tab and comes back before asking for the quote.
            phone.Do("tap Track").Do("tap Send").WaitFor("tabs TabWidget: Track | *Send");
            phone.Do("type sending_from_input ZX1 4AB").Do("type weight_input 2").Do("type length_input 30").Do("type width_input 20").Do("type height_input 10");
            // ZZ1 1ZZ is refused with an error under the field, and no quote opens.
            phone.Do("type uk_postcode_input ZZ1 1ZZ").Do("tap get_quote_button").WaitFor("uk_postcode_error TextView \"Please enter a valid postcode\"");
            phone.Do("type uk_postcode_input ZX9 7CD");

            var screen = phone.Do("tap get_quote_button").WaitFor("opened:");

            Assert.Contains("https://send.shipping-quotes.example/quotes?", screen);
            // Both postcodes go into the query with spaces written as plus signs: ZX1 4AB as cp
            // and ZX9 7CD as dp.
            Assert.Contains("cp=ZX1+4AB&dp=ZX9+7CD", screen);
            // Back from the browser returns to the Send tab the quote was asked from.
            Assert.Contains("== MainView > SendView ==", phone.Do("back").WaitFor("tabs TabWidget"));
        }

        /// <summary>
        /// Back returns within the tab shown, whatever another tab opened; the track tab's link
        /// opens an FAQ on the More tab.
        /// </summary>
        [Fact]
        public void Back_stays_in_the_tab_goes_to_track_from_another_tab_and_closes_the_app_on_track()
        {
            using var phone = Phone.StartOnTrackTab();
            phone.Do("tap More").Do("tap more_faqs").Do("tap faq_question_1").WaitFor("FAQ1View");
            // The More tab is left on FAQ1 while the Track tab opens its recent searches.
            phone.Do("tap Track").Do("tap track_parcel_button").WaitFor("LastSearchesView");

            // Back first closes the screen opened within the Track tab.
            Assert.Contains("== MainView > TrackHomeView ==", phone.Do("back").WaitFor("tabs TabWidget: *Track"));
            // The link on the track home switches to the More tab and opens the FAQ there.
            Assert.Contains("== MainView > FAQ1View ==", phone.Do("tap find_tracking_number").WaitFor("tabs TabWidget: Track | Send | Profile | *More"));
            // Back returns within the More tab, to its root.
            Assert.Contains("== MainView > MoreView ==", phone.Do("back").WaitFor("tabs TabWidget: Track | Send | Profile | *More"));
            // Back on the root of another tab goes to Track.
            phone.Do("back").WaitFor("tabs TabWidget: *Track");
            // Back on the Track root closes the app.
            phone.Do("back").WaitFor("(the app is closed)");

            Assert.True(phone.HasExited());
        }
    }
}
