/*
 * Drives the send tab, which gathers a parcel's origin, destination, UK postcode, weight and
 * dimensions and hands them to an external quote page in the browser. OnCreateView inflates the
 * layout, titles the action bar, preselects the default country in the destination spinner and
 * subscribes to the view model's PropertyChanged; OnDestroyView unsubscribes. The handler keeps
 * the UK postcode in step with the chosen destination. Once CanNavigate turns true, it builds the
 * quote URL and opens it with an ActionView intent.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Net;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Core.Application;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.SendTab;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using QUAMELIN.MyParcelLive.Android.Views.Messenger;
using System.ComponentModel;
using Xamarin.Essentials;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Platforms.Android.Binding.Views;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.SendTabViews
{
    public class SendView : MvxFragment<SendViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_sendtab, null);

            SetActionBar(view);

            SetDefaultCountryValue(view);

            // Subscribed on every view creation and removed when the view is destroyed.
            ViewModel.PropertyChanged += OnPropertyChanged;

            var set = this.CreateBindingSet<SendView, SendViewModel>();
            set.Apply();

            // Show tab bar
            MainView.SetTabHostToVisible();

            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel.PropertyChanged -= OnPropertyChanged;
            base.OnDestroyView();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // For example, when SendingTo changes to a country other than
            // Strings.Default_Sender_Country, IsUKDestination becomes false and UKPostCode is
            // reset to an empty string, so an empty dp parameter is sent. Choosing the default
            // country keeps whatever postcode was already entered.
            if (e.PropertyName.Equals(nameof(ViewModel.SendingTo)))
            {
                var isUKDestination = ViewModel.SendingTo == Strings.Default_Sender_Country;
                ViewModel.IsUKDestination = isUKDestination;
                ViewModel.UKPostCode = isUKDestination ? ViewModel.UKPostCode : string.Empty;
            }

            // Each time CanNavigate is raised while true, the quote page is opened again. A change
            // to false does nothing here.
            if (e.PropertyName.Equals(nameof(ViewModel.CanNavigate))
                && ViewModel.CanNavigate)
            {
                GetQuote_Click();
            }
        }

        /// <summary>
        /// Walks ViewModel.Items in order, counting positions, and selects the first item whose
        /// Name equals the default sender country at that same spinner position. If no item
        /// matches, the spinner's selection is left as it was.
        /// </summary>
        private void SetDefaultCountryValue(View view)
        {
            var sendingToSpinner = view.FindViewById<MvxSpinner>(Resource.Id.fr_sendtab_sendingTo);

            int index = 0;
            foreach (CountryListItem item in ViewModel.Items)
            {
                if (item.Name == Strings.Default_Sender_Country)
                {
                    sendingToSpinner.SetSelection(index);
                    break;
                }
                index++;
            }
        }

        private void GetQuote_Click()
        {
            // The values the user typed are URL-encoded, so spaces or reserved characters in them
            // stay within their parameter.
            var browserUri = string.Format("https://send.shipping-quotes.example/quotes?col={0}&dest={1}&cp={2}&dp={3}&&p=1~{4}|{5}|{6}|{7}&consent={8}",
                ViewModel.SendingFromCode, 
                ViewModel.SendingToCode,
                System.Net.WebUtility.UrlEncode(ViewModel.SendingFrom),
                System.Net.WebUtility.UrlEncode(ViewModel.UKPostCode),
                System.Net.WebUtility.UrlEncode(ViewModel.Weight),
                System.Net.WebUtility.UrlEncode(ViewModel.Height),
                System.Net.WebUtility.UrlEncode(ViewModel.Width),
                System.Net.WebUtility.UrlEncode(ViewModel.Length),
                ViewModel.TealiumConsent
            );

            // When the Adobe ID is non-empty, it is appended after an extra ampersand exactly as
            // held, without URL encoding.
            if (!string.IsNullOrEmpty(AdobeManager.AdobeID))
            {
                browserUri += "&" + AdobeManager.AdobeID;
            }

            // An ActionView intent with this https URI lets Android hand the page to an app that
            // handles the link. If no installed app handles it, StartActivity throws
            // ActivityNotFoundException.
            var uri = global::Android.Net.Uri.Parse(browserUri);
            var intent = new Intent(Intent.ActionView, uri);

            StartActivity(intent);
        }

        private void SetActionBar(View view)
        {
            var headerLayout = view.FindViewById<LinearLayout>(Resource.Id.fr_custom_action_bar_layout);
            var headerTextTextView = headerLayout.FindViewById<TextView>(Resource.Id.fr_custom_action_bar_title);

            headerTextTextView.TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.Send));
        }
    }
}
