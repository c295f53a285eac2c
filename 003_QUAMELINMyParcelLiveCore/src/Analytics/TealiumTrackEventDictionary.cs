/*
 * Groups the payloads by screen: tab bar, Track, Send, registration, Profile and its editors, then
 * More and offers. The fields are public, static and not readonly, so any caller can replace a
 * field or change its entries, and every later reader sees the change. All of them are created
 * together when the class is first used.
 */
using System.Collections.Generic;

namespace QUAMELIN.MyParcelLive.Core.Analytics
{
    /// <summary>
    /// One payload per tracked tap: "actionTrigger" names what was tapped and "actionEventName"
    /// the event, the same keys the screens use for their own event payloads. Each payload is a
    /// shared, mutable dictionary; FaqDictionary's trigger is overwritten on every FAQ tap.
    /// </summary>
    public static class TealiumTrackEventDictionary
    {
        /// <summary>
        /// Tab bar taps: the trigger is the tab's label, and the event name is that label prefixed
        /// with Tab_.
        /// </summary>
        public static Dictionary<string, object> TealiumTrackButton = Payload("Track", "Tab_Track");
        public static Dictionary<string, object> TealiumSendButton = Payload("Send", "Tab_Send");
        public static Dictionary<string, object> TealiumProfileButton = Payload("Profile", "Tab_Profile");
        public static Dictionary<string, object> TealiumMoreButton = Payload("More", "Tab_More");

        /// <summary>
        /// Track tab taps, including the leaving-the-app and switch-app prompts, which have their
        /// own prefixes.
        /// </summary>
        public static Dictionary<string, object> TrackSearchButton = Payload("Search", "Track_Search");
        public static Dictionary<string, object> TrackNumberPrompt = Payload("Enter a tracking number", "Track_Number_Prompt");
        public static Dictionary<string, object> TrackRegisterButton = Payload("Register", "Track_Register");
        public static Dictionary<string, object> GoToSelveTorAppButton = Payload("Open the app", "Leaving_The_App_Open");
        public static Dictionary<string, object> LeavingTheAppCancelButton = Payload("Cancel", "Leaving_The_App_Cancel");
        public static Dictionary<string, object> DownloadRMAppButton = Payload("Download the app", "Switch_App_Download");
        public static Dictionary<string, object> GoToRMComLink = Payload("Go to the website", "Switch_App_Website");

        public static Dictionary<string, object> SendOnQuoteButton = Payload("Get a quote", "Send_Get_Quote");

        /// <summary>
        /// Registration flow: the Register button, the PIN request and then the PIN verification.
        /// </summary>
        public static Dictionary<string, object> ProfileRegisterButton = Payload("Register", "Profile_Register");
        public static Dictionary<string, object> SendPinButton = Payload("Send PIN", "Registration_Send_PIN");
        /// <summary>
        /// These two generic field names belong to the registration and PIN verification screens,
        /// as their event names show.
        /// </summary>
        public static Dictionary<string, object> CloseButton = Payload("Close", "Registration_Close");
        public static Dictionary<string, object> ConfirmButton = Payload("Confirm", "Verify_PIN_Confirm");
        public static Dictionary<string, object> ReSendPinButton = Payload("Resend PIN", "Verify_PIN_Resend");

        /// <summary>
        /// In most Profile rows the event name is Profile_ plus the label with underscores, e.g.
        /// "Safe place" gives Profile_Safe_Place.
        /// </summary>
        public static Dictionary<string, object> ProfileFirstNameButton = Payload("First name", "Profile_First_Name");
        public static Dictionary<string, object> ProfileLastNameButton = Payload("Last name", "Profile_Last_Name");
        public static Dictionary<string, object> ProfileEmailButton = Payload("Email", "Profile_Email");
        public static Dictionary<string, object> ProfilePhoneNumberButton = Payload("Phone number", "Profile_Phone_Number");
        public static Dictionary<string, object> ProfileDeleteAccountButton = Payload("Delete account", "Profile_Delete_Account");
        /// <summary>
        /// The delete confirmation uses a Delete_Account_ prefix, not Profile_.
        /// </summary>
        public static Dictionary<string, object> DeleteAccountOkButton = Payload("OK", "Delete_Account_Confirm");
        public static Dictionary<string, object> DeleteAccountCancelButton = Payload("Cancel", "Delete_Account_Cancel");
        public static Dictionary<string, object> ProfileAddressButton = Payload("Address", "Profile_Address");
        public static Dictionary<string, object> ProfileSafePlaceButton = Payload("Safe place", "Profile_Safe_Place");
        public static Dictionary<string, object> ProfileNeighbourButton = Payload("Neighbour", "Profile_Neighbour");
        public static Dictionary<string, object> ProfilePreferredPostOfficeButton = Payload("Preferred post office", "Profile_Preferred_Post_Office");

        /// <summary>
        /// Several triggers are the same "Save", so only actionEventName tells these editors apart.
        /// </summary>
        public static Dictionary<string, object> EditFirstNameSaveButton = Payload("Save", "Edit_First_Name_Save");
        public static Dictionary<string, object> EditLastNameSaveButton = Payload("Save", "Edit_Last_Name_Save");
        public static Dictionary<string, object> SaveAndSendVerificationButton = Payload("Save and send verification", "Edit_Email_Save");
        public static Dictionary<string, object> EditPhoneNumberContinueButton = Payload("Continue", "Edit_Phone_Number_Continue");
        public static Dictionary<string, object> EditAddressSaveButton = Payload("Save", "Edit_Address_Save");
        public static Dictionary<string, object> EditSafePlaceSaveButton = Payload("Save", "Edit_Safe_Place_Save");
        public static Dictionary<string, object> EditNeighbourSaveButton = Payload("Save", "Edit_Neighbour_Save");
        public static Dictionary<string, object> EditPostOfficeSaveButton = Payload("Save", "Edit_Post_Office_Save");

        public static Dictionary<string, object> LearnMoreButton = Payload("Learn more", "More_Learn_More");
        public static Dictionary<string, object> ReviewAgreementButton = Payload("Review agreement", "More_Review_Agreement");
        public static Dictionary<string, object> OffersAndDiscountsButton = Payload("Offers and discounts", "More_Offers_And_Discounts");
        public static Dictionary<string, object> OffersAndDiscountsJoinRewards4ULink = Payload("Join Rewards4U", "Offers_Join_Rewards4U");
        public static Dictionary<string, object> OffersAndDiscountsMarketplaceSellersLink = Payload("Marketplace sellers", "Offers_Marketplace_Sellers");
        /// <summary>
        /// Its event name is the same for every question, so only the trigger written on each tap
        /// tells one FAQ from another.
        /// </summary>
        public static Dictionary<string, object> FaqDictionary = Payload(string.Empty, "Frequently_Asked_Questions");

        /// <summary>
        /// Each call returns a new dictionary, so no two fields share one, and changing an entry in
        /// one payload leaves the others untouched.
        /// </summary>
        private static Dictionary<string, object> Payload(string actionTrigger, string actionEventName)
        {
            return new Dictionary<string, object>
            {
                { "actionTrigger", actionTrigger },
                { "actionEventName", actionEventName },
            };
        }
    }
}
