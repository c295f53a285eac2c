using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    /// <summary>
    /// Popup showing the current service alert; its OK button is bound in the layout.
    /// </summary>
    public class ServiceAlertPopUpView : MvxDialogFragment<ServiceAlertPopUpViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.view_service_alert, null);

            // The alert is read when the view model is built and holds HTML, so it is parsed into
            // styled text once here rather than bound as plain text.
            view.FindViewById<TextView>(Resource.Id.service_alert_text).TextFormatted = Html.FromHtml(ViewModel.ServiceAlert);

            Dialog.SetCanceledOnTouchOutside(false);

            var set = this.CreateBindingSet<ServiceAlertPopUpView, ServiceAlertPopUpViewModel>();
            set.Apply();

            return view;
        }
    }
}
