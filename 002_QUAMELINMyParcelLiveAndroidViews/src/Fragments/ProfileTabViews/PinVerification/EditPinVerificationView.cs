/*
 * Edit variant of PinVerificationView: the base OnCreateView still sets up the bindings, and this
 * class supplies the edit layout and a fixed HTML header.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification;
using Android.Text;
using Android.Views;
using Android.Widget;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.PinVerification
{
    public class EditPinVerificationView : PinVerificationView
    {
        public EditPinVerificationView()
        {
            // Replaces view_pinverification, which the base constructor set before this body runs.
            LayoutId = Resource.Layout.view_editpinverification;
        }

        protected MvxFluentBindingDescriptionSet<PinVerificationView, EditPinVerificationViewModel> CreateSet()
        {
            return this.CreateBindingSet<PinVerificationView, EditPinVerificationViewModel>();
        }

        protected override LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            // This override takes the header from a string resource parsed as HTML, so the view
            // model's PageTitle, which the base version shows, is not used on this screen.
            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.editPinVerificationHeader));
            
            return actionBar;
        }
    }
}
