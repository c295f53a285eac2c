using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    /// <summary>
    /// Popup asking the user to review or accept the updated terms; both buttons are bound in the
    /// layout. Reviewing opens the terms page on top and leaves this popup open underneath.
    /// </summary>
    public class TermsAndConditionsPopupView : MvxDialogFragment<TermsAndConditionsPopupViewModel>, IDialogInterfaceOnKeyListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.view_terms_popup, null);

            // Neither a tap outside nor Back may dismiss the terms silently.
            Dialog.SetCanceledOnTouchOutside(false);
            Dialog.SetOnKeyListener(this);

            return view;
        }

        public bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // The popup is open only while the terms are unaccepted, so, as on the consent dialog,
            // Back closes the app and the key is consumed.
            if (keyCode != Keycode.Back)
                return false;
            Activity.FinishAffinity();
            return true;
        }
    }
}
