/*
 * Holds the analytics event-name strings. Each is a path of screen segments joined by '>' and
 * rooted at 'QUAMELIN_App', grouped here by tab: Track, Send, Profile, Register and More. Many
 * equal, or extend by one segment, the pageName of a payload in TeliumTrackViewDictionary. For
 * example, ProfileAddressEvent equals EditAddress's pageName, and EditAddressSaveEvent adds
 * '>Save' to it. Several fields share one string, so the name alone does not tell those events
 * apart.
 */
namespace QUAMELIN.MyParcelLive.Core.Analytics
{
    /// <summary>
    /// The fields are static but neither const nor readonly, so each use reads the current value,
    /// and an assignment anywhere changes the name every later reader sends.
    /// </summary>
    public static class TealiumEventName
    {
        public static string TrackSearchButtonEvent = "QUAMELIN_App>TrackYourParcel>SearchTrackingNumber";
        public static string TrackNumberPromptEvent = "QUAMELIN_App>TrackYourParcel>FindTrackingNumberPrompt";
        /// <summary>
        /// Same string as TealiumProfileButtonEvent below.
        /// </summary>
        public static string TrackRegisterButtonEvent = "QUAMELIN_App>Register";

        public static string TealiumSendButtonEvent = "QUAMELIN_App>SendAParcel";
        public static string TealiumProfileButtonEvent = "QUAMELIN_App>Register";
        public static string TealiumMoreButtonEvent = "QUAMELIN_App>More";
        public static string TealiumTrackButtonEvent = "QUAMELIN_App>TrackYourParcel";

        public static string SendOnQuoteButtonEvent = "QUAMELIN_App>SendAParcel>GetQuote";

        public static string GoToSelveTorAppEvent = "QUAMELIN_App>TrackYourParcel>RMTrackingCode>GoToSelveTorApp";

        /// <summary>
        /// Same value as TealiumTrackButtonEvent, the Track tab's root path.
        /// </summary>
        public static string LeavingTheAppCancelButtonEvent = "QUAMELIN_App>TrackYourParcel";

        /// <summary>
        /// Address, SafePlace and Neighbour here equal the pageName of the matching edit payloads;
        /// PreferredPostOffice does not, because that payload's last segment is 'PostOffice'.
        /// </summary>
        public static string ProfileAddressEvent = "QUAMELIN_App>Profile>DeliveryInformation>Address";
        public static string ProfileSafePlaceEvent = "QUAMELIN_App>Profile>DeliveryInformation>SafePlace";
        public static string ProfileNeighbourEvent = "QUAMELIN_App>Profile>DeliveryInformation>Neighbour";
        public static string ProfilePreferredPostOfficeEvent = "QUAMELIN_App>Profile>DeliveryInformation>PreferredPostOffice";

        public static string ProfileFirstNameEvent = "QUAMELIN_App>Profile>AccountDetails>FirstName";
        public static string ProfileLastNameEvent = "QUAMELIN_App>Profile>AccountDetails>LastName";
        public static string ProfileEmailEvent = "QUAMELIN_App>Profile>AccountDetails>Email";
        public static string ProfilePhoneNumberEvent = "QUAMELIN_App>Profile>AccountDetails>PhoneNumber";
        public static string ProfileDeleteAccountEvent = "QUAMELIN_App>Profile>AccountDetails>DeleteAccount";

        /// <summary>
        /// Each save event is an edit screen's path plus '&gt;Save'; the post-office one follows
        /// EditPostOffice's 'PostOffice' segment.
        /// </summary>
        public static string EditAddressSaveEvent = "QUAMELIN_App>Profile>DeliveryInformation>Address>Save";
        public static string EditNeighbourSaveEvent = "QUAMELIN_App>Profile>DeliveryInformation>Neighbour>Save";
        public static string EditSafePlaceSaveEvent = "QUAMELIN_App>Profile>DeliveryInformation>SafePlace>Save";
        public static string EditPostOfficeSaveEvent = "QUAMELIN_App>Profile>DeliveryInformation>PostOffice>Save";

        public static string ProfileRegisterEvent = "QUAMELIN_App>Profile>Register>RegisterUser";

        public static string EditFirstNameSaveEvent = "QUAMELIN_App>Register>RegisterUser>LastName";
        public static string EditLastNameSaveEvent = "QUAMELIN_App>Register>RegisterUser>EmailAddress";
        public static string SaveAndSendVerificationEvent = "QUAMELIN_App>Register>RegisterUser>PhoneNumber";
        public static string EditPhoneNumberContinueEvent = "QUAMELIN_App>Register>RegisterUser>PhoneNumber>Continue";

        /// <summary>
        /// The OK event adds '&gt;Deleted' under DeleteAccount, while the cancel event below sends
        /// the parent AccountDetails path.
        /// </summary>
        public static string DeleteAccountOkEvent = "QUAMELIN_App>Profile>AccountDetails>DeleteAccount>Deleted";
        public static string DeleteAccountCancelEvent = "QUAMELIN_App>Profile>AccountDetails";

        public static string LearnMoreEvent = "QUAMELIN_App>More>LearnMore";
        public static string OffersAndDiscountsEvent = "QUAMELIN_App>More>OffersAndDiscounts";
        public static string ReviewAgreementEvent = "QUAMELIN_App>More>ReviewAgreement";

        /// <summary>
        /// These use the singular 'OffersAndDiscount' segment, matching the view payload, while
        /// OffersAndDiscountsEvent above uses the plural.
        /// </summary>
        public static string OffersAndDiscountsJoinRewards4UEvent = "QUAMELIN_App>More>OffersAndDiscount>JoinRewards4U";
        public static string OffersAndDiscountsMarketplaceSellersEvent = "QUAMELIN_App>More>OffersAndDiscount>MarketplaceSellers";

        public static string DownloadRMAppEvent = "QUAMELIN_App>TrackYourParcel>SwitchToSelveTor>DownloadRMApp";
        public static string GoToRMComEvent = "QUAMELIN_App>TrackYourParcel>SwitchToSelveTor>GoToRMCom";

        /// <summary>
        /// SendPinEvent, ReSendPinEvent and ConfirmButtonEvent hold one string, equal to the
        /// VerfiyYourPin payload's pageName.
        /// </summary>
        public static string SendPinEvent = "QUAMELIN_App>Profile>Register>VerifyYourPin";
        public static string ButtonCloseEvent = "QUAMELIN_App>Register>Profile";
        public static string ReSendPinEvent = "QUAMELIN_App>Profile>Register>VerifyYourPin";
        public static string ConfirmButtonEvent = "QUAMELIN_App>Profile>Register>VerifyYourPin";
    }
}
