/*
 * Builds the page-view payloads. Each property returns a ten-key Dictionary<string, object> naming
 * a screen's path, template, persona, app section and step, plus the current UserId. One segment
 * list appears three ways: pageName joins it with '>' from 'QUAMELIN_App', pageMenuTree joins it
 * with '|' from the same root, and pageBreadCrumb joins it with '|' without the root. Most
 * payloads take pageApplicationStep from the last segment and pageTemplate from that segment plus
 * 'Page'; the exceptions are marked below. Since each read yields a new dictionary, a caller may
 * add or change keys without affecting later reads.
 */
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using System.Collections.Generic;



namespace QUAMELIN.MyParcelLive.Core.Analytics
{
    /// <summary>
    /// Holds one page-view payload per screen, and a logged-in and a guest variant where both
    /// exist. The collection initializers call Dictionary.Add. A repeated key in any one of them
    /// throws ArgumentException each time that payload is read.
    /// </summary>
    public static class TeliumTrackViewDictionary
    {
        /// <summary>
        /// Read from ProfileDataBroker on each access, so a sign-in or sign-out is seen by the
        /// next payload.
        /// </summary>
        public static string UserId => ProfileDataBroker.UserId;

        /// <summary>
        /// Also read on each access, like UserId. No payload in this class reads Email.
        /// </summary>
        public static string Email => ProfileDataBroker.UserEmail;

        /// <summary>
        /// Every payload shares the same ten keys, with "visitorGUID" last. Each payload is built
        /// anew on each access, so "visitorGUID" carries the UserId of that moment.
        /// </summary>
        public static Dictionary<string, object> TrackLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel"},
                { "pageBreadCrumb", "TrackYourParcel" },
                { "pageTemplate", "TrackYourParcelPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "TrackYourParcel" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Differs from TrackLoggedInUser only in pagePersona 'guest'. Guest payloads still send
        /// UserId as visitorGUID, with no guest substitution here; if ProfileDataBroker reports
        /// null, the entry holds null, which Dictionary accepts as a value.
        /// </summary>
        public static Dictionary<string, object> TrackGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel"},
                { "pageBreadCrumb", "TrackYourParcel" },
                { "pageTemplate", "TrackYourParcelPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "TrackYourParcel" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageName equals TealiumEventName.TealiumSendButtonEvent, and pageApplicationName becomes
        /// 'Send' rather than 'Track'. The template follows the usual pattern: the last segment
        /// 'SendAParcel' gives 'SendAParcelPage'.
        /// </summary>
        public static Dictionary<string, object> SendAParcelLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>SendAParcel" },
                { "pageMenuTree", "QUAMELIN_App|SendAParcel"},
                { "pageBreadCrumb", "SendAParcel" },
                { "pageTemplate", "SendAParcelPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Send" },
                { "pageApplicationStep", "SendAParcel" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin of SendAParcelLoggedInUser. Nothing derives one twin from the other, so an
        /// edit to any of the nine non-persona values must be made in both.
        /// </summary>
        public static Dictionary<string, object> SendAParcelGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>SendAParcel" },
                { "pageMenuTree", "QUAMELIN_App|SendAParcel"},
                { "pageBreadCrumb", "SendAParcel" },
                { "pageTemplate", "SendAParcelPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Send" },
                { "pageApplicationStep", "SendAParcel" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// One level below Track. The segments TrackYourParcel and SelectParcelToTrack give
        /// pageName 'QUAMELIN_App&gt;TrackYourParcel&gt;SelectParcelToTrack', the same with '|' for
        /// pageMenuTree, and 'TrackYourParcel|SelectParcelToTrack' for the breadcrumb.
        /// </summary>
        public static Dictionary<string, object> SelectParcelToTrackLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>SelectParcelToTrack" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|SelectParcelToTrack"},
                { "pageBreadCrumb", "TrackYourParcel|SelectParcelToTrack" },
                { "pageTemplate", "SelectParcelToTrackPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "SelectParcelToTrack" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin. Every screen under TrackYourParcel keeps pageApplicationName 'Track' in both
        /// variants.
        /// </summary>
        public static Dictionary<string, object> SelectParcelToTrackGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>SelectParcelToTrack" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|SelectParcelToTrack"},
                { "pageBreadCrumb", "TrackYourParcel|SelectParcelToTrack" },
                { "pageTemplate", "SelectParcelToTrackPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "SelectParcelToTrack" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The deepest path in the class, four segments counting the root. pageName therefore holds
        /// three '&gt;' separators, while pageBreadCrumb holds only two '|' because it drops
        /// 'QUAMELIN_App'.
        /// </summary>
        public static Dictionary<string, object> ParcelHistoryLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>SelectParcelToTrack>ParcelHistory" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|SelectParcelToTrack|ParcelHistory"},
                { "pageBreadCrumb", "TrackYourParcel|SelectParcelToTrack|ParcelHistory" },
                { "pageTemplate", "ParcelHistoryPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "ParcelHistory" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin of ParcelHistoryLoggedInUser, with the same four-segment path and the step
        /// 'ParcelHistory'.
        /// </summary>
        public static Dictionary<string, object> ParcelHistoryGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>SelectParcelToTrack>ParcelHistory" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|SelectParcelToTrack|ParcelHistory"},
                { "pageBreadCrumb", "TrackYourParcel|SelectParcelToTrack|ParcelHistory" },
                { "pageTemplate", "ParcelHistoryPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "ParcelHistory" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The property name and the recorded screen differ: this payload reports 'RMTrackingCode'
        /// under TrackYourParcel. TealiumEventName.GoToSelveTorAppEvent is this pageName plus
        /// '&gt;GoToSelveTorApp'.
        /// </summary>
        public static Dictionary<string, object> LeavingTheAppLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>RMTrackingCode" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|RMTrackingCode"},
                { "pageBreadCrumb", "TrackYourParcel|RMTrackingCode" },
                { "pageTemplate", "RMTrackingCodePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "RMTrackingCode" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin of LeavingTheAppLoggedInUser, with the same RMTrackingCode path, template and
        /// step.
        /// </summary>
        public static Dictionary<string, object> LeavingTheAppGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>RMTrackingCode" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|RMTrackingCode"},
                { "pageBreadCrumb", "TrackYourParcel|RMTrackingCode" },
                { "pageTemplate", "RMTrackingCodePage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "RMTrackingCode" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// A single variant, with persona fixed to 'personal'. Its pageApplicationStep
        /// 'ProfileInformation' does not come from the last segment 'Profile'.
        /// </summary>
        public static Dictionary<string, object> Profile => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile" },
                { "pageMenuTree", "QUAMELIN_App|Profile"},
                { "pageBreadCrumb", "Profile" },
                { "pageTemplate", "ProfilePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Profile" },
                { "pageApplicationStep", "ProfileInformation" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The first of four payloads under 'Profile&gt;DeliveryInformation'. Each uses
        /// pageApplicationName 'Profile' and takes its step from the last segment. This pageName
        /// equals ProfileAddressEvent, and EditAddressSaveEvent is this path plus '&gt;Save'.
        /// </summary>
        public static Dictionary<string, object> EditAddress => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>DeliveryInformation>Address" },
                { "pageMenuTree", "QUAMELIN_App|Profile|DeliveryInformation|Address"},
                { "pageBreadCrumb", "Profile|DeliveryInformation|Address" },
                { "pageTemplate", "AddressPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Profile" },
                { "pageApplicationStep", "Address" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageName equals TealiumEventName.ProfileNeighbourEvent, and EditNeighbourSaveEvent is
        /// this path plus '&gt;Save'.
        /// </summary>
        public static Dictionary<string, object> EditNeighbour => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>DeliveryInformation>Neighbour" },
                { "pageMenuTree", "QUAMELIN_App|Profile|DeliveryInformation|Neighbour"},
                { "pageBreadCrumb", "Profile|DeliveryInformation|Neighbour" },
                { "pageTemplate", "NeighbourPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Profile" },
                { "pageApplicationStep", "Neighbour" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageName equals TealiumEventName.ProfileSafePlaceEvent, and EditSafePlaceSaveEvent is
        /// this path plus '&gt;Save'.
        /// </summary>
        public static Dictionary<string, object> EditSafePlace => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>DeliveryInformation>SafePlace" },
                { "pageMenuTree", "QUAMELIN_App|Profile|DeliveryInformation|SafePlace"},
                { "pageBreadCrumb", "Profile|DeliveryInformation|SafePlace" },
                { "pageTemplate", "SafePlacePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Profile" },
                { "pageApplicationStep", "SafePlace" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The last segment is 'PostOffice', so this pageName equals EditPostOfficeSaveEvent
        /// without '&gt;Save'. ProfilePreferredPostOfficeEvent uses 'PreferredPostOffice' instead
        /// and matches no payload here exactly.
        /// </summary>
        public static Dictionary<string, object> EditPostOffice => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>DeliveryInformation>PostOffice" },
                { "pageMenuTree", "QUAMELIN_App|Profile|DeliveryInformation|PostOffice"},
                { "pageBreadCrumb", "Profile|DeliveryInformation|PostOffice" },
                { "pageTemplate", "PostOfficePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Profile" },
                { "pageApplicationStep", "PostOffice" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Shares pageName, pageMenuTree, pageBreadCrumb, pageApplicationName and
        /// pageApplicationStep with Register below. The two differ in pageTemplate ('ProfilePage'
        /// against 'RegisterPage') and in pagePersona ('guest' against 'Personal'). Its step
        /// 'Profile' names the parent segment, not the last one.
        /// </summary>
        public static Dictionary<string, object> RegisterProfile => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>Register" },
                { "pageMenuTree", "QUAMELIN_App|Profile|Register"},
                { "pageBreadCrumb", "Profile|Register" },
                { "pageTemplate", "ProfilePage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "Profile" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The four Register/RegisterUser payloads that follow use persona "personal". Their paths
        /// start at "QUAMELIN_App&gt;Register", not under Profile.
        /// </summary>
        public static Dictionary<string, object> EditFirstName => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Register>RegisterUser>FirstName" },
                { "pageMenuTree", "QUAMELIN_App|Register|RegisterUser|FirstName"},
                { "pageBreadCrumb", "Register|RegisterUser|FirstName" },
                { "pageTemplate", "FirstNamePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "FirstName" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageName equals TealiumEventName.EditFirstNameSaveEvent, so that event string and this
        /// screen's view share one path.
        /// </summary>
        public static Dictionary<string, object> EditLastName => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Register>RegisterUser>LastName" },
                { "pageMenuTree", "QUAMELIN_App|Register|RegisterUser|LastName"},
                { "pageBreadCrumb", "Register|RegisterUser|LastName" },
                { "pageTemplate", "LastNamePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "LastName" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageName equals TealiumEventName.SaveAndSendVerificationEvent, and
        /// EditPhoneNumberContinueEvent is this path plus '&gt;Continue'.
        /// </summary>
        public static Dictionary<string, object> EditPhoneNumber => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Register>RegisterUser>PhoneNumber" },
                { "pageMenuTree", "QUAMELIN_App|Register|RegisterUser|PhoneNumber"},
                { "pageBreadCrumb", "Register|RegisterUser|PhoneNumber" },
                { "pageTemplate", "PhoneNumberPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "PhoneNumber" },
                { "visitorGUID", UserId},
        };


        /// <summary>
        /// pageName equals TealiumEventName.EditLastNameSaveEvent. No event string in
        /// TealiumEventName extends this path.
        /// </summary>
        public static Dictionary<string, object> EditEmailAddress => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Register>RegisterUser>EmailAddress" },
                { "pageMenuTree", "QUAMELIN_App|Register|RegisterUser|EmailAddress"},
                { "pageBreadCrumb", "Register|RegisterUser|EmailAddress" },
                { "pageTemplate", "EmailAddressPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "EmailAddress" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The path sits under Profile&gt;AccountDetails, yet pageApplicationName is 'Register',
        /// while the delivery-information payloads use 'Profile'. pageName equals
        /// ProfileDeleteAccountEvent, and DeleteAccountOkEvent adds '&gt;Deleted' to it.
        /// </summary>
        public static Dictionary<string, object> DeleteAccount => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>AccountDetails>DeleteAccount" },
                { "pageMenuTree", "QUAMELIN_App|Profile|AccountDetails|DeleteAccount"},
                { "pageBreadCrumb", "Profile|AccountDetails|DeleteAccount" },
                { "pageTemplate", "DeleteAccountPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "DeleteAccount" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageName equals TealiumEventName.TealiumMoreButtonEvent. As with Profile,
        /// pageApplicationStep 'MoreOptions' does not come from the last segment.
        /// </summary>
        public static Dictionary<string, object> MoreLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More" },
                { "pageMenuTree", "QUAMELIN_App|More"},
                { "pageBreadCrumb", "More" },
                { "pageTemplate", "MorePage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "MoreOptions" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Every payload under More uses pageApplicationName 'More', in both variants.
        /// </summary>
        public static Dictionary<string, object> MoreGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More" },
                { "pageMenuTree", "QUAMELIN_App|More"},
                { "pageBreadCrumb", "More" },
                { "pageTemplate", "MorePage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "MoreOptions" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// The segment 'FrequenctlyAskedQuestions' appears in pageName, menu tree, breadcrumb,
        /// template and step, so all five must change together.
        /// </summary>
        public static Dictionary<string, object> FAQsLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More>FrequenctlyAskedQuestions" },
                { "pageMenuTree", "QUAMELIN_App|More|FrequenctlyAskedQuestions"},
                { "pageBreadCrumb", "More|FrequenctlyAskedQuestions" },
                { "pageTemplate", "FrequenctlyAskedQuestionsPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "FrequenctlyAskedQuestions" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin of FAQsLoggedInUser, with the same segment in all five fields.
        /// </summary>
        public static Dictionary<string, object> FAQsGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More>FrequenctlyAskedQuestions" },
                { "pageMenuTree", "QUAMELIN_App|More|FrequenctlyAskedQuestions"},
                { "pageBreadCrumb", "More|FrequenctlyAskedQuestions" },
                { "pageTemplate", "FrequenctlyAskedQuestionsPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "FrequenctlyAskedQuestions" },
                { "visitorGUID", UserId},
        };


        /// <summary>
        /// The path uses the singular 'OffersAndDiscount', while
        /// TealiumEventName.OffersAndDiscountsEvent sends the plural
        /// 'QUAMELIN_App&gt;More&gt;OffersAndDiscounts'. So this pageName equals no plain event
        /// string, only the prefix of the JoinRewards4U and MarketplaceSellers events.
        /// </summary>
        public static Dictionary<string, object> OffersAndDiscountsLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More>OffersAndDiscount" },
                { "pageMenuTree", "QUAMELIN_App|More|OffersAndDiscount"},
                { "pageBreadCrumb", "More|OffersAndDiscount" },
                { "pageTemplate", "OffersAndDiscountPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "OffersAndDiscount" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin. OffersAndDiscountsJoinRewards4UEvent and
        /// OffersAndDiscountsMarketplaceSellersEvent each extend this pageName by one segment.
        /// </summary>
        public static Dictionary<string, object> OffersAndDiscountsGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More>OffersAndDiscount" },
                { "pageMenuTree", "QUAMELIN_App|More|OffersAndDiscount"},
                { "pageBreadCrumb", "More|OffersAndDiscount" },
                { "pageTemplate", "OffersAndDiscountPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "OffersAndDiscount" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// No event string in TealiumEventName contains 'TermsAndConditions'. Its More-tab events
        /// are LearnMore, OffersAndDiscounts and ReviewAgreement.
        /// </summary>
        public static Dictionary<string, object> TermsAndConditionsLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More>TermsAndConditions" },
                { "pageMenuTree", "QUAMELIN_App|More|TermsAndConditions"},
                { "pageBreadCrumb", "More|TermsAndConditions" },
                { "pageTemplate", "TermsAndConditionsPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "TermsAndConditions" },
                { "visitorGUID", UserId},
        };
        /// <summary>
        /// Guest twin of TermsAndConditionsLoggedInUser, with the same template
        /// 'TermsAndConditionsPage'.
        /// </summary>
        public static Dictionary<string, object> TermsAndConditionsGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>More>TermsAndConditions" },
                { "pageMenuTree", "QUAMELIN_App|More|TermsAndConditions"},
                { "pageBreadCrumb", "More|TermsAndConditions" },
                { "pageTemplate", "TermsAndConditionsPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "More" },
                { "pageApplicationStep", "TermsAndConditions" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// DownloadRMAppEvent and GoToRMComEvent in TealiumEventName each extend this pageName by
        /// one segment.
        /// </summary>
        public static Dictionary<string, object> SwitchToSelveTorLoggedInUser => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>SwitchToSelveTor" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|SwitchToSelveTor"},
                { "pageBreadCrumb", "TrackYourParcel|SwitchToSelveTor" },
                { "pageTemplate", "SwitchToSelveTorPage" },
                { "pagePersona", "personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "SwitchToSelveTor" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// Guest twin of SwitchToSelveTorLoggedInUser. pageApplicationName stays 'Track', since the
        /// path sits under TrackYourParcel.
        /// </summary>
        public static Dictionary<string, object> SwitchToSelveTorGuest => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>TrackYourParcel>SwitchToSelveTor" },
                { "pageMenuTree", "QUAMELIN_App|TrackYourParcel|SwitchToSelveTor"},
                { "pageBreadCrumb", "TrackYourParcel|SwitchToSelveTor" },
                { "pageTemplate", "SwitchToSelveTorPage" },
                { "pagePersona", "guest" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Track" },
                { "pageApplicationStep", "SwitchToSelveTor" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pagePersona is 'Personal' with a capital P, as in VerfiyYourPin, while the other
        /// payloads use lower-case 'personal'. A case-sensitive comparison treats these as
        /// different values.
        /// </summary>
        public static Dictionary<string, object> Register => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>Register" },
                { "pageMenuTree", "QUAMELIN_App|Profile|Register"},
                { "pageBreadCrumb", "Profile|Register" },
                { "pageTemplate", "RegisterPage" },
                { "pagePersona", "Personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "Register" },
                { "pageApplicationStep", "Profile" },
                { "visitorGUID", UserId},
        };

        /// <summary>
        /// pageApplicationName is 'VerifyYourPin' and pageApplicationStep is 'Profile'. The
        /// template 'PinVerificationPage' does not follow the last-segment-plus-'Page' pattern.
        /// pageName equals the shared string of SendPinEvent, ReSendPinEvent and
        /// ConfirmButtonEvent.
        /// </summary>
        public static Dictionary<string, object> VerfiyYourPin => new Dictionary<string, object>()
        {
                { "pageName", "QUAMELIN_App>Profile>Register>VerifyYourPin" },
                { "pageMenuTree", "QUAMELIN_App|Profile|Register|VerifyYourPin"},
                { "pageBreadCrumb", "Profile|Register|VerifyYourPin" },
                { "pageTemplate", "PinVerificationPage" },
                { "pagePersona", "Personal" },
                { "pageType", "Mobile_App" },
                { "pageLanguage", "en-gb" },
                { "pageApplicationName", "VerifyYourPin" },
                { "pageApplicationStep", "Profile" },
                { "visitorGUID", UserId},
        };
    }
}
