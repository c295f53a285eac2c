using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    /// <summary>
    /// Popup asking the user to review or accept the updated terms; both buttons are bound in the
    /// layout. Reviewing opens the terms page on top and leaves this popup open underneath.
    /// </summary>
    public class TermsAndConditionsPopupView : MvxDialogFragment<TermsAndConditionsPopupViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.view_terms_popup, null);

            // A tap outside must not dismiss the terms silently.
            Dialog.SetCanceledOnTouchOutside(false);

            // No bindings are added, so this set applies nothing beyond what the layout declares.
            var set = this.CreateBindingSet<TermsAndConditionsPopupView, TermsAndConditionsPopupViewModel>();
            set.Apply();

            return view;
        }
    }
}
