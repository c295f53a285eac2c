/*
 * Backs a parcel quick-quote form. Seven bound text fields (origin, destination, a destination
 * postcode and four parcel measurements) feed a live validity flag, and a quote command then
 * checks postcodes through the address service, range-checks the measurements and decides whether
 * the user may navigate on. Each field setter reruns Validate, which resets IsFormValid to true
 * and lets any failing check clear it. Per-field error texts live in the Errors dictionary, keyed
 * by property name, and UpdateErrorMessages adds or removes them. The quote command depends on
 * that flag, because its postcode and dimension helpers return false whenever IsFormValid is
 * already false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.SendTab
{
    /// <summary>
    /// Lists INotifyPropertyChanged itself and declares its own PropertyChanged event, so most
    /// setters both call the base SetProperty and raise OnPropertyChanged for the same name.
    /// </summary>
    public class SendViewModel : MvxViewModel, INotifyPropertyChanged
    {
        private readonly IAddressService _addressService;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;
        /// <summary>
        /// Raw origin postcode text; it is sent to the address service, and its leading letters
        /// choose SendingFromCode.
        /// </summary>
        private string _sendingFrom;
        private string _sendingFromCode;

        private string _sendingTo;
        private string _sendingToCode;
        /// <summary>
        /// Destination postcode, checked only when IsUKDestination is true.
        /// </summary>
        private string _ukPostcode;
        /// <summary>
        /// Measurements are kept as entered text and parsed only when validated, so partial or
        /// non-numeric input can sit here without raising an error.
        /// </summary>
        private string _weight;
        private string _height;
        private string _length;
        private string _width;
        /// <summary>
        /// Recomputed from scratch by Validate on each field change, and also read by the async
        /// postcode and dimension helpers.
        /// </summary>
        private bool _isFormValid;
        /// <summary>
        /// Set only by CalculateQuickQuoteAsync: true once every check passes and the parcel is
        /// within the size limit.
        /// </summary>
        private bool _canNavigate;
        private bool _isUkDestination;

        /// <summary>
        /// Filled once per instance, at construction, from the JSON list in GetCountryList.
        /// </summary>
        private MvxObservableCollection<CountryListItem> _items = new MvxObservableCollection<CountryListItem>(GetCountryList());

        /// <summary>
        /// Maps a property name, or the key Other for the size limit, to the error text shown for
        /// it; an absent key means no error.
        /// </summary>
        private ObservableDictionary<string, string> _errors = new ObservableDictionary<string, string>();

        public SendViewModel(
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager
            )
        {
            // Only stores the services; no validation runs until fields are set.
            _addressService = addressService;
            _dialogService = dialogService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
        }

        /// <summary>
        /// Builds a new command on each read, so two reads of the property return two separate
        /// command objects.
        /// </summary>
        public IMvxAsyncCommand GetQuickQuoteCommand
        {
            get { return new MvxAsyncCommand(CalculateQuickQuoteAsync); }
        }

        /// <summary>
        /// Also created fresh on each read; each execution forwards the tapped item to
        /// SelectCountryItem.
        /// </summary>
        public IMvxCommand<CountryListItem> SelectCountryItemCommand
        {
            get { return new MvxCommand<CountryListItem>(SelectCountryItem); }
        }

        public string SendingFrom
        {
            get => _sendingFrom;
            set
            {
                // SetProperty notifies through the base class. Validate then runs, so IsFormValid
                // already reflects the new text when OnPropertyChanged raises this class's event.
                SetProperty(ref _sendingFrom, value, nameof(SendingFrom));
                Validate();
                OnPropertyChanged(nameof(SendingFrom));
            }
        }

        public string SendingFromCode
        {
            get { return _sendingFromCode; }
            set { SetProperty(ref _sendingFromCode, value, nameof(SendingFromCode)); }
        }

        /// <summary>
        /// Same resource string as ToUKPostcodePlaceholder; ValidateSendingFrom and
        /// ValidateUkPostcode both compare against this property.
        /// </summary>
        public string SendingFromPlaceholder => Strings.Send_UK_Postcode;

        public string SendingTo
        {
            get { return _sendingTo; }
            set 
            {
                SetProperty(ref _sendingTo, value, nameof(SendingTo));
                Validate();
                OnPropertyChanged(nameof(SendingTo));
            }
        }

        /// <summary>
        /// Holds the selected country's Id as text; it is set by SelectCountryItem and is not
        /// validated.
        /// </summary>
        public string SendingToCode
        {
            get { return _sendingToCode; }
            set 
            { 
                SetProperty(ref _sendingToCode, value, nameof(SendingToCode));
                OnPropertyChanged(nameof(SendingToCode));
            }
        }

        public string UKPostCode
        {
            get { return _ukPostcode; }
            set 
            { 
                SetProperty(ref _ukPostcode, value, nameof(UKPostCode)); 
                Validate();
                OnPropertyChanged(nameof(UKPostCode));
            }
        }

        public string ToUKPostcodePlaceholder => Strings.Send_UK_Postcode;

        public string Weight
        {
            get { return _weight; }
            set 
            { 
                SetProperty(ref _weight, value, nameof(Weight)); 
                Validate();
                OnPropertyChanged(nameof(Weight));
            }
        }

        public string WeightPlaceholder => Strings.WeightLbl;

        public string Height
        {
            get { return _height; }
            set 
            { 
                SetProperty(ref _height, value, nameof(Height)); 
                Validate();
                OnPropertyChanged(nameof(Height));
            }
        }

        public string HeightPlaceholder => Strings.HeightLbl;

        public string Length
        {
            get { return _length; }
            set 
            { 
                SetProperty(ref _length, value, nameof(Length)); 
                Validate();
                OnPropertyChanged(nameof(Length));
            }
        }

        public string LengthPlaceholder => Strings.LengthLbl;

        public string Width
        {
            get { return _width; }
            set 
            { 
                SetProperty(ref _width, value, nameof(Width)); 
                Validate();
                OnPropertyChanged(nameof(Width));
            }
        }

        public string WidthPlaceholder => Strings.WidthLbl;

        public bool IsFormValid
        {
            get { return _isFormValid; }
            set 
            { 
                SetProperty(ref _isFormValid, value, nameof(IsFormValid)); 
                OnPropertyChanged(nameof(IsFormValid));
            }
        }

        public bool CanNavigate
        {
            get { return _canNavigate; }
            set
            { 
                SetProperty(ref _canNavigate, value, nameof(CanNavigate));
                OnPropertyChanged(nameof(CanNavigate));
            }
        }

        /// <summary>
        /// Its setter does not call Validate, so changing it alone leaves IsFormValid as it was
        /// until another field changes or the quote command runs.
        /// </summary>
        public bool IsUKDestination
        {
            get { return _isUkDestination; }
            set 
            { 
                SetProperty(ref _isUkDestination, value, nameof(IsUKDestination));
                OnPropertyChanged(nameof(IsUKDestination));
            }
        }

        public MvxObservableCollection<CountryListItem> Items
        {
            get { return _items; }
            set 
            {
                SetProperty(ref _items, value, nameof(Items));
                OnPropertyChanged(nameof(Items));
            }
        }

        public ObservableDictionary<string, string> Errors
        {
            get
            {
                return _errors;
            }
            set
            {
                // Replaces the whole dictionary and notifies through both the base method and this
                // class's event; edits inside the dictionary rely on its own change events
                // instead.
                _errors = value;
                RaisePropertyChanged(() => Errors);
                OnPropertyChanged(nameof(Errors));
            }
        }

        public string TealiumConsent
        {
            // Read from the manager on every access rather than cached.
            get { return _tealiumManager.GetConsentString(); }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Analytics is sent only on iOS; other platforms do nothing beyond the base call.
            if (AppConfig.Platform == PlatformOS.iOS)
            {
                // The same view name is tracked with a different data set for signed-in users and
                // for guests.
                if (ProfileDataBroker.ISUserLoggedIn)
                {
                    _tealiumManager.TrackView("SendAParcel", TeliumTrackViewDictionary.SendAParcelLoggedInUser);
                }
                else
                {
                    _tealiumManager.TrackView("SendAParcel", TeliumTrackViewDictionary.SendAParcelGuest);
                }
                // The send-button event follows the view tracking on every iOS appearance,
                // whichever user type was tracked.
                _tealiumManager.TrackEvent(TealiumEventName.TealiumSendButtonEvent, TealiumTrackEventDictionary.TealiumSendButton);
            }
        }

        private void Validate()
        {
            // Starts true, and each check can only set it false, so the result is the AND of all
            // seven checks and their order does not change it.
            IsFormValid = true;
            ValidateSendingFrom();
            ValidateSendingTo();
            ValidateUkPostcode();
            ValidateWeight();
            ValidateLength();
            ValidateWidth();
            ValidateHeight();
        }

        private void ValidateSendingFrom()
        {
            // Treats null, empty or placeholder text as missing; whitespace-only text passes here
            // and is left to the address service.
            if (_sendingFrom == SendingFromPlaceholder || _sendingFrom?.Length <= 0 || _sendingFrom == null)
            {
                IsFormValid = false;
            }
        }

        private void ValidateSendingTo()
        {
            // Unlike the other checks, no placeholder comparison is made for the destination name.
            if (_sendingTo?.Length <= 0 || _sendingTo == null)
            {
                IsFormValid = false;
            }
        }

        private void ValidateUkPostcode()
        {
            if (IsUKDestination)
            {
                // Compares with SendingFromPlaceholder, which is the same resource as
                // ToUKPostcodePlaceholder. This path leaves Errors untouched and only clears the
                // flag.
                if (_ukPostcode == SendingFromPlaceholder || _ukPostcode?.Length <= 0 || _ukPostcode == null)
                {
                    IsFormValid = false;
                    return;
                }
            }
            else
            {
                // For a non-UK destination, isValid true removes any leftover UKPostCode error;
                // the message argument is unused on this path.
                UpdateErrorMessages(true, "UKPostCode", Strings.PostcodeError);
            }
        }

        private void ValidateWeight()
        {
            // Only presence is checked here; the numeric range is checked by ValidateDimensions
            // when a quote is requested.
            if (_weight == WeightPlaceholder || _weight?.Length <= 0 || _weight == null)
            {
                IsFormValid = false;
            }
        }

        private void ValidateLength()
        {
            if (_length == LengthPlaceholder || _length?.Length <= 0 || _length == null)
            {
                IsFormValid = false;
            }
        }

        private void ValidateWidth()
        {
            if (_width == WidthPlaceholder || _width?.Length <= 0 || _width == null)
            {
                IsFormValid = false;
            }
        }

        private void ValidateHeight()
        {
            if (_height == HeightPlaceholder || _height?.Length <= 0 || _height == null)
            {
                IsFormValid = false;
            }
        }

        /// <summary>
        /// Runs the full check when the user asks for a quote: postcode lookups first, then the
        /// four measurement ranges, then the size limit. It ends with CanNavigate set true or
        /// false, unless a lookup throws.
        /// </summary>
        private async Task CalculateQuickQuoteAsync()
        {
            var isValidFrom = false;
            // Starts true so that the non-UK path, which never checks a destination postcode, does
            // not block the result.
            var isValidPostcode = true;

            _tealiumManager.TrackEvent(TealiumEventName.SendOnQuoteButtonEvent, TealiumTrackEventDictionary.SendOnQuoteButton);

            try
            {
                if (IsUKDestination)
                {
                    // Both lookups start before either is awaited, so the two service calls run
                    // concurrently.
                    var isValidFromTask = ValidatePostcodeAsync(_sendingFrom, nameof(SendingFrom));
                    var isValidPostcodeTask = ValidatePostcodeAsync(_ukPostcode, nameof(UKPostCode));

                    await Task.WhenAll(isValidFromTask, isValidPostcodeTask)
                        .ConfigureAwait(true);

                    // Both tasks have already finished after WhenAll, so these awaits complete at
                    // once and ConfigureAwait(false) does not move the rest of the method off the
                    // current context.
                    isValidFrom = await isValidFromTask
                        .ConfigureAwait(false);
                    isValidPostcode = await isValidPostcodeTask
                        .ConfigureAwait(false);
                }
                else
                {
                    // Non-UK destinations need only the origin postcode confirmed by the service.
                    isValidFrom = await ValidatePostcodeAsync(_sendingFrom, nameof(SendingFrom))
                        .ConfigureAwait(true);
                }
            }
            catch (UnauthorisedException uex)
            {
                // An auth failure from a lookup shows its message and returns before any dimension
                // check, leaving CanNavigate unchanged.
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, uex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                // Any other failure shows a generic dialog and also returns early.
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(false);
                return;
            }

            // All four checks are evaluated before the combined test, so each field's error entry
            // is updated even when an earlier one fails.
            var isValidHeight = ValidateDimensions(_height, nameof(Height), Strings.InvalidHeightError);
            var isValidWidth = ValidateDimensions(_width, nameof(Width), Strings.InvalidWidthError);
            var isValidLength = ValidateDimensions(_length, nameof(Length), Strings.InvalidLengthError);
            var isValidWeight = ValidateDimensions(_weight, nameof(Weight), Strings.InvalidWeightError);

            // Each helper also returned false if IsFormValid was false, so a form with any missing
            // field lands in the else branch.
            if (isValidFrom && isValidPostcode && isValidHeight && isValidWidth && isValidLength && isValidWeight)
            {
                // Origin text that starts with BT (case-insensitive, after trimming) gets 249, the
                // Id listed for Northern Ireland in GetCountryList; all other text gets 219, the
                // Id listed for United Kingdom.
                SendingFromCode = _sendingFrom.Trim().StartsWith("BT", true, null) ? "249" : "219";
                var isLargerThanMax = CheckMaxDimensions();
                CanNavigate = !isLargerThanMax;
            }
            else
            {
                CanNavigate = false;
                // On this path the Other key is set to the MaxDimensions text whichever check
                // failed, alongside any field-specific entries.
                UpdateErrorMessages(true, "Other", Strings.MaxDimensions);
            }
        }

        /// <summary>
        /// Applies a length-plus-girth rule: the longest side plus twice the sum of the other two.
        /// Example: 100, 50, 40 sorts to 40, 50, 100, giving 100 + 2 × 90 = 280, within 300. By
        /// contrast, 120, 60, 50 gives 120 + 2 × 110 = 340, which is over 300 but within 500.
        /// </summary>
        private bool CheckMaxDimensions()
        {
            // Runs synchronously right after ValidateDimensions accepted these same strings with
            // decimal.TryParse under the same culture, so Parse gets values already shown to be
            // numeric.
            decimal length = decimal.Parse(_length);
            decimal width = decimal.Parse(_width);
            decimal height = decimal.Parse(_height);

            decimal[] dimensions = new decimal[] { length, width, height };

            // Sorting ascending puts the longest side last, so the result does not depend on which
            // field holds it.
            Array.Sort(dimensions);

            decimal min = dimensions[0];
            decimal mid = dimensions[1];
            decimal max = dimensions[2];

            // The limit is 500 when SendingTo equals Strings.Default_Sender_Country and 300 for
            // any other destination; a sum exactly on the limit passes.
            bool isLargerThanMax = string.Equals(SendingTo, Strings.Default_Sender_Country) ? (max + (2 * (min + mid)) > 500) : (max + (2 * (min + mid)) > 300);

            // Clears the Other entry when within the limit and sets it otherwise, so a message
            // from an earlier attempt does not linger.
            UpdateErrorMessages(!isLargerThanMax, "Other", Strings.MaxDimensions);

            return isLargerThanMax;
        }

        /// <summary>
        /// Records or clears the postcode error under propertyName, and returns true only if the
        /// service accepted the postcode and the form was already complete.
        /// </summary>
        private async Task<bool> ValidatePostcodeAsync(string postcode, string propertyName)
        {
            // ConfigureAwait(true) resumes on the captured context, if any, so the Errors update
            // below happens there.
            var checkValid = await _addressService.CheckValidPostcodeAsync(postcode).ConfigureAwait(true);
            UpdateErrorMessages(checkValid, propertyName, Strings.PostcodeError);
            return (IsFormValid && checkValid);
        }

        private bool ValidateDimensions(string dimension, string propertyName, string errorMessage)
        {
            var isValidDimension = false;
            // Non-numeric, empty or null text fails TryParse and counts as invalid.
            if (decimal.TryParse(dimension, out var result))
            {
                // Weight is recognised by its property name, and the other three share one range.
                // Example: a weight of 30 passes and 30.5 fails, while a side of 999.999 passes
                // and 1000 fails. Zero or negative values always fail.
                if (propertyName == nameof(Weight))
                {
                    isValidDimension = result >= 0.001m && result <= 30;
                }
                else
                {
                    isValidDimension = result >= 0.001m && result <= 999.999m;
                }
            }
            UpdateErrorMessages(isValidDimension, propertyName, errorMessage);
            // Returns false for an incomplete form even when this one value is in range, though
            // its error entry is still cleared.
            return (IsFormValid && isValidDimension);
        }

        private void UpdateErrorMessages(bool isValid, string propertyName, string errorMessage)
        {
            if (!isValid)
            {
                // Writes or overwrites the entry for this key, so only the latest message per
                // property is kept.
                Errors[propertyName] = errorMessage;
            }
            else
            {
                // Removal is guarded, so a valid value with no existing entry changes nothing.
                if (Errors.ContainsKey(propertyName))
                {
                    Errors.Remove(propertyName);
                }
            }
        }

        /// <summary>
        /// Sets the code before the name so that listeners reacting to SendingTo, whose setter also
        /// runs Validate, already see the matching code. A null item throws on the first line.
        /// </summary>
        private void SelectCountryItem(CountryListItem country)
        {
            SendingToCode = country.Id.ToString();
            SendingTo = country.Name;
        }

        /// <summary>
        /// Parses the embedded JSON on each call. Json.NET accepts its single-quoted strings and
        /// trailing commas, and the embedded line breaks count as whitespace. Each Id pairs with
        /// the Name beside it, and SelectCountryItem copies both into the form.
        /// </summary>
        public static List<CountryListItem> GetCountryList()
        {
            return JsonConvert.DeserializeObject<List<CountryListItem>>("[{'Id': 230,'Name': 'Afghanistan',}," +
                "{'Id': 35,'Name': 'Albania',},{'Id': 36,'Name': 'Algeria',},{'Id': 38,'Name': 'American Samoa',}," +
                "{'Id': 37,'Name': 'Andorra',},{'Id': 39,'Name': 'Angola',},{'Id': 40,'Name': 'Anguilla',}," +
                "{'Id': 41,'Name': 'Antigua',},{'Id': 42,'Name': 'Argentina',}," +
                "{'Id': 43,'Name': 'Armenia',},{'Id': 44,'Name': 'Aruba',},{'Id': 1,'Name': 'Australia',}," +
                "{'Id': 16,'Name': 'Austria',},{'Id': 45,'Name': 'Azerbaijan',},{'Id': 255,'Name': 'Azores',}," +
                "{'Id': 46,'Name': 'Bahamas',},{'Id': 47,'Name': 'Bahrain',},\r\n{'Id': 226,'Name': 'Balearic Islands',}," +
                "{'Id': 48,'Name': 'Bangladesh',},{'Id': 49,'Name': 'Barbados',},{'Id': 50,'Name': 'Belarus',}," +
                "{'Id': 17,'Name': 'Belgium',},{'Id': 51,'Name': 'Belize',},{'Id': 52,'Name': 'Benin',}," +
                "{'Id': 53,'Name': 'Bermuda',},{'Id': 54,'Name': 'Bhutan',},{'Id': 55,'Name': 'Bolivia',}," +
                "{'Id': 57,'Name': 'Bosnia Herzegovina',},{'Id': 58,'Name': 'Botswana',},{'Id': 59,'Name': 'Brazil',}," +
                "{'Id': 231,'Name': 'British Virgin Islands',},{'Id': 60,'Name': 'Brunei',},{'Id': 61,'Name': 'Bulgaria',}," +
                "{'Id': 62,'Name': 'Burkina Faso',},{'Id': 63,'Name': 'Burundi',},{'Id': 64,'Name': 'Cambodia',}," +
                "{'Id': 65,'Name': 'Cameroon',},{'Id': 218,'Name': 'Canada',},{'Id': 66,'Name': 'Canary Islands',}," +
                "\r\n{'Id': 67,'Name': 'Cape Verde Islands',},{'Id': 68,'Name': 'Cayman Islands',}," +
                "{'Id': 69,'Name': 'Central African Republic',},{'Id': 70,'Name': 'Chad',},{'Id': 72,'Name': 'Chile',}," +
                "{'Id': 2,'Name': 'China',},{'Id': 274,'Name': 'Christmas Island',},{'Id': 269,'Name': 'Cocos',}," +
                "{'Id': 73,'Name': 'Colombia',},{'Id': 74,'Name': 'Comoros Islands',},{'Id': 75,'Name': 'Congo',}," +
                "{'Id': 234,'Name': 'Cook Islands',},{'Id': 275,'Name': 'Corsica',},{'Id': 235,'Name': 'Costa Rica',}," +
                "{'Id': 76,'Name': 'Croatia',},{'Id': 77,'Name': 'Cuba',},{'Id': 79,'Name': 'Cyprus',}," +
                "{'Id': 19,'Name': 'Czech Republic',},{'Id': 20,'Name': 'Denmark',},{'Id': 80,'Name': 'Djibouti',}," +
                "{'Id': 81,'Name': 'Dominica',},{'Id': 82,'Name': 'Dominican Republic',},\r\n{'Id': 237,'Name': 'East Timor',}," +
                "{'Id': 83,'Name': 'Ecuador',},{'Id': 84,'Name': 'Egypt',},{'Id': 85,'Name': 'El Salvador',}," +
                "{'Id': 86,'Name': 'Equatorial Guinea',},{'Id': 87,'Name': 'Eritrea',},{'Id': 88,'Name': 'Estonia',}," +
                "{'Id': 89,'Name': 'Ethiopia',},{'Id': 90,'Name': 'Falkland Islands',},{'Id': 91,'Name': 'Faroe Islands',}," +
                "{'Id': 92,'Name': 'Fiji',},{'Id': 21,'Name': 'Finland',},{'Id': 22,'Name': 'France',},{'Id': 93,'Name': 'French Guiana',}," +
                "{'Id': 238,'Name': 'French Polynesia',},{'Id': 261,'Name': 'Fuerteventura',},{'Id': 94,'Name': 'Gabon',}," +
                "{'Id': 95,'Name': 'Gambia',},{'Id': 96,'Name': 'Georgia',},{'Id': 23,'Name': 'Germany',}," +
                "{'Id': 97,'Name': 'Ghana',},{'Id': 98,'Name': 'Gibraltar',},{'Id': 99,'Name': 'Greece',}," +
                "{'Id': 100,'Name': 'Greenland',},{'Id': 101,'Name': 'Grenada',},{'Id': 102,'Name': 'Guadeloupe',}," +
                "{'Id': 103,'Name': 'Guam',},{'Id': 24,'Name': 'Guernsey',},{'Id': 106,'Name': 'Guinea',}," +
                "{'Id': 105,'Name': 'Guinea-Bissau',},{'Id': 107,'Name': 'Guyana',},\r\n{'Id': 108,'Name': 'Haiti',}," +
                "{'Id': 109,'Name': 'Honduras Republic',},{'Id': 3,'Name': 'Hong Kong',},{'Id': 25,'Name': 'Hungary',}," +
                "{'Id': 227,'Name': 'Ibiza',},{'Id': 110,'Name': 'Iceland',},{'Id': 4,'Name': 'India',}," +
                "{'Id': 5,'Name': 'Indonesia',},{'Id': 239,'Name': 'Iraq Republic',},{'Id': 26,'Name': 'Ireland',}," +
                "{'Id': 112,'Name': 'Israel',},{'Id': 27,'Name': 'Italy',},{'Id': 113,'Name': 'Ivory Coast',}," +
                "{'Id': 114,'Name': 'Jamaica',},{'Id': 6,'Name': 'Japan',},{'Id': 28,'Name': 'Jersey',}," +
                "{'Id': 115,'Name': 'Jordan',},{'Id': 116,'Name': 'Kazakhstan',},{'Id': 117,'Name': 'Kenya',}," +
                "{'Id': 118,'Name': 'Kiribati',},{'Id': 273,'Name': 'Kosovo',},{'Id': 119,'Name': 'Kuwait',}," +
                "{'Id': 120,'Name': 'Kyrgyzstan',},{'Id': 262,'Name': 'La Palma',},{'Id': 260,'Name': 'Lanzarote',}," +
                "{'Id': 121,'Name': 'Laos',},{'Id': 122,'Name': 'Latvia',},{'Id': 123,'Name': 'Lebanon',}," +
                "{'Id': 124,'Name': 'Lesotho',},{'Id': 125,'Name': 'Liberia',},{'Id': 126,'Name': 'Libya',}," +
                "{'Id': 127,'Name': 'Liechtenstein',},{'Id': 128,'Name': 'Lithuania',},{'Id': 29,'Name': 'Luxembourg',}," +
                "{'Id': 129,'Name': 'Macau',},{'Id': 130,'Name': 'Macedonia',},{'Id': 131,'Name': 'Madagascar',}," +
                "{'Id': 265,'Name': 'Madeira',},{'Id': 228,'Name': 'Majorca',},{'Id': 132,'Name': 'Malawi',}," +
                "{'Id': 9,'Name': 'Malaysia',},{'Id': 133,'Name': 'Maldives',},{'Id': 134,'Name': 'Mali',}," +
                "{'Id': 135,'Name': 'Malta',},{'Id': 136,'Name': 'Marshall Islands',},{'Id': 137,'Name': 'Martinique',}," +
                "{'Id': 138,'Name': 'Mauritania',},{'Id': 139,'Name': 'Mauritius',},{'Id': 140,'Name': 'Mexico',}," +
                "{'Id': 240,'Name': 'Micronesia',},{'Id': 221,'Name': 'Moldova',},{'Id': 142,'Name': 'Monaco',}," +
                "{'Id': 143,'Name': 'Mongolia',},{'Id': 253,'Name': 'Montenegro',},{'Id': 144,'Name': 'Montserrat',}," +
                "{'Id': 145,'Name': 'Morocco',},{'Id': 146,'Name': 'Mozambique',},{'Id': 148,'Name': 'Namibia',}," +
                "{'Id': 149,'Name': 'Nauru',},{'Id': 150,'Name': 'Nepal',},{'Id': 30,'Name': 'Netherlands',}," +
                "{'Id': 241,'Name': 'Netherlands Antilles',},{'Id': 152,'Name': 'New Caledonia',},{'Id': 10,'Name': 'New Zealand',}," +
                "{'Id': 153,'Name': 'Nicaragua',},{'Id': 154,'Name': 'Niger',},{'Id': 155,'Name': 'Nigeria',}," +
                "{'Id': 270,'Name': 'Norfolk Island',},{'Id': 249,'Name': 'Northern Ireland',},{'Id': 157,'Name': 'Norway',}," +
                "{'Id': 158,'Name': 'Oman',},{'Id': 11,'Name': 'Pakistan',},{'Id': 243,'Name': 'Palestine Authority',}," +
                "{'Id': 159,'Name': 'Panama',},{'Id': 160,'Name': 'Papua New Guinea',},{'Id': 161,'Name': 'Paraguay',}," +
                "{'Id': 162,'Name': 'Peru',},{'Id': 12,'Name': 'Philippines',},{'Id': 277,'Name': 'Pitcairn',}," +
                "{'Id': 31,'Name': 'Poland',},{'Id': 32,'Name': 'Portugal',},{'Id': 163,'Name': 'Puerto Rico',}," +
                "{'Id': 164,'Name': 'Qatar',},{'Id': 165,'Name': 'Reunion, Islands Of',},{'Id': 166,'Name': 'Romania',}," +
                "{'Id': 167,'Name': 'Russia',},{'Id': 168,'Name': 'Rwanda',},{'Id': 280,'Name': 'Saint Kitts and Nevis',}," +
                "{'Id': 276,'Name': 'Saint Pierre and Miquelon',},{'Id': 169,'Name': 'Saipan',},{'Id': 244,'Name': 'Samoa',}," +
                "{'Id': 252,'Name': 'San Marino',},{'Id': 170,'Name': 'Sao Tome & Principe',},{'Id': 267,'Name': 'Sardinia',}," +
                "{'Id': 171,'Name': 'Saudi Arabia',},{'Id': 172,'Name': 'Senegal',},{'Id': 222,'Name': 'Serbia',}," +
                "{'Id': 173,'Name': 'Seychelles',},{'Id': 266,'Name': 'Sicily',},{'Id': 174,'Name': 'Sierra Leone',}," +
                "{'Id': 13,'Name': 'Singapore',},{'Id': 223,'Name': 'Slovakia',},{'Id': 176,'Name': 'Slovenia',}," +
                "{'Id': 177,'Name': 'Solomon Islands',},{'Id': 179,'Name': 'South Africa',},{'Id': 245,'Name': 'South Korea',}," +
                "{'Id': 33,'Name': 'Spain',},{'Id': 271,'Name': 'Spitsbergen',},{'Id': 180,'Name': 'Sri Lanka',}," +
                "{'Id': 183,'Name': 'St. Kitts',},{'Id': 184,'Name': 'St. Lucia',},{'Id': 185,'Name': 'St. Maarten',}," +
                "{'Id': 186,'Name': 'St. Vincent',},{'Id': 187,'Name': 'Sudan',},{'Id': 188,'Name': 'Suriname',}," +
                "{'Id': 189,'Name': 'Swaziland',},{'Id': 34,'Name': 'Sweden',},{'Id': 190,'Name': 'Switzerland',}," +
                "{'Id': 14,'Name': 'Taiwan',},{'Id': 193,'Name': 'Tajikistan',},{'Id': 194,'Name': 'Tanzania',}," +
                "{'Id': 258,'Name': 'Tenerife',},{'Id': 15,'Name': 'Thailand',},{'Id': 195,'Name': 'Togo',}," +
                "{'Id': 196,'Name': 'Tonga',},{'Id': 197,'Name': 'Trinidad & Tobago',},{'Id': 246,'Name': 'Tunisia',}," +
                "{'Id': 198,'Name': 'Turkey',},{'Id': 199,'Name': 'Turkmenistan',},{'Id': 200,'Name': 'Turks & Caicos Islands',}," +
                "{'Id': 201,'Name': 'Tuvalu',},{'Id': 202,'Name': 'Uganda',},{'Id': 203,'Name': 'Ukraine',}," +
                "{'Id': 247,'Name': 'United Arab Emirates',},{'Id': 219,'Name': 'United Kingdom',}," +
                "{'Id': 205,'Name': 'Uruguay',},{'Id': 217,'Name': 'USA',},{'Id': 206,'Name': 'Uzbekistan',}," +
                "{'Id': 207,'Name': 'Vanuatu',},{'Id': 224,'Name': 'Vatican City',},{'Id': 209,'Name': 'Vietnam',}," +
                "{'Id': 210,'Name': 'Virgin Islands',},{'Id': 248,'Name': 'Wallis and Futuna',},{'Id': 212,'Name': 'Yemen',}," +
                "{'Id': 215,'Name': 'Zambia',},{'Id': 216,'Name': 'Zimbabwe',}\r\n]");
        }

        /// <summary>
        /// Declared here alongside the base class's notification; OnPropertyChanged raises this
        /// one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
