/*
 * Shows a details panel with an HTML-formatted body, an underlined website label, and close and
 * download buttons, all wired to view-model commands through one binding set. The keyboard and tab
 * bar are hidden while the view is built, and OnDestroyView shows the tab bar again. Each time the
 * fragment resumes, it runs AppEnteredForegroundCommand after a short delay.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;
using QUAMELIN.MyParcelLive.Android.Views.Messenger;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.TrackTabViews
{
    public class TrackSelveTorView : MvxFragment<TrackSelveTorViewModel>
    {
        private Button _closeButton;
        private Button _rmDownloadButton;
        private TextView _rmWebsiteLabel;
        private TextView _rmContentLabel;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_track_rm_details, null);

            MainView.HideKeyboard();

            _closeButton = view.FindViewById<Button>(Resource.Id.FrTrackRMDetailsTop_ButtonClose);
            _rmDownloadButton = view.FindViewById<Button>(Resource.Id.FrTrackRMDetails_ButtonDownload);

            _rmContentLabel = view.FindViewById<TextView>(Resource.Id.FrTrackRMDetails_Body);
            // ModeLegacy is the FromHtml mode that separates block-level elements, such as
            // paragraphs, with blank lines.
            _rmContentLabel.TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.Track_RMDetails_Body), FromHtmlOptions.ModeLegacy);

            _rmWebsiteLabel = view.FindViewById<TextView>(Resource.Id.FrTrackRMDetails_WebsiteLink);
            // The underline span covers the whole string, from 0 to its length. ExclusiveExclusive
            // keeps the span from growing over text inserted at either end.
            var websiteText = new SpannableString(Resources.GetString(Resource.String.Track_RMDetails_WebsiteText));
            websiteText.SetSpan(new UnderlineSpan(), 0, websiteText.Length(), SpanTypes.ExclusiveExclusive);
            _rmWebsiteLabel.TextFormatted = websiteText;


            var set = this.CreateBindingSet<TrackSelveTorView, TrackSelveTorViewModel>();

            set.Bind(_closeButton).For("Click").To(vm => vm.DismissViewCommand);
            set.Bind(_rmDownloadButton).For("Click").To(vm => vm.DownloadRMCommand);
            // The website label is a plain TextView, so this Click binding makes the whole label
            // act as the link.
            set.Bind(_rmWebsiteLabel).For("Click").To(vm => vm.RedirectToRMWebCommand);

            set.Apply();

            // Hide tab bar
            MainView.SetTabHostToInvisible();
            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Ensures the event is not handled before the view is fully created
            await System.Threading.Tasks.Task.Delay(5);

            // This runs on every resume, including the first one after OnCreateView, not only when
            // the app returns from the background.
            ViewModel.AppEnteredForegroundCommand.Execute();
        }  

        /// <summary>
        /// Shows the tab bar again before the base teardown, undoing the hiding done in
        /// OnCreateView.
        /// </summary>
        public override void OnDestroyView()
        {
            // Re-show tab bar
            MainView.SetTabHostToVisible();
            base.OnDestroyView();
        }

    }
}
