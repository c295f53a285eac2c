/*
 * Shows the PIN verification screen as an MvvmCross fragment. OnCreateView inflates the layout
 * named by LayoutId and has SetActionBar fill the header. It then binds the header's left button
 * to ClosePageCommand and the resend text to ResendPinCommand before calling
 * MainView.SetTabHostToInvisible.
 */
using MvvmCross.Binding.BindingContext;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.PinVerification
{
    public class PinVerificationView : MvxFragment
    {
        protected int LayoutId { get; set; }

        public PinVerificationView()
        {
            LayoutId = Resource.Layout.view_pinverification;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(LayoutId, null);

            TextView resendPasscodeText = view.FindViewById<TextView>(Resource.Id.ResendPasscodeText);
            // The back button has the id RelativeLayoutLeft here and is looked up only inside the
            // returned header, while the resend text is searched in the whole view.
            RelativeLayout regularHeaderBackButton = SetActionBar(view).FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutLeft);

            var set = CreateSet();
            set.Bind(regularHeaderBackButton).For("Click").To(vm => vm.ClosePageCommand);
            set.Bind(resendPasscodeText).For("Click").To(vm => vm.ResendPinCommand);
            set.Apply();

            MainView.SetTabHostToInvisible();

            return view;
        }

        protected MvxFluentBindingDescriptionSet<PinVerificationView, PinVerificationViewModel> CreateSet()
        {
            return this.CreateBindingSet<PinVerificationView, PinVerificationViewModel>();
        }

        protected virtual LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            // The title comes from the view model, which must be a BasePinVerificationViewModel by
            // the time OnCreateView runs; any other type makes this cast throw
            // InvalidCastException.
            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).Text = ((BasePinVerificationViewModel)ViewModel).PageTitle;

            return actionBar;
        }
    }
}
