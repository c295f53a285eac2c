using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.TrackTabViews
{
    /// <summary>
    /// A delivered parcel: delivery date, address and events are bound in the layout; the
    /// signature image is decoded here, and the layout hides it when ShowSignature is false.
    /// </summary>
    public class ParcelHistoryView : MvxFragment<ParcelHistoryViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_parcel_history, null);

            var backButton = view.FindViewById<LinearLayout>(Resource.Id.Toolbar).FindViewById<RelativeLayout>(Resource.Id.BackButton);

            // The signature is set when the view model is built, so it is read once here.
            if (ViewModel.ShowSignature)
            {
                var signature = ViewModel.Signature;
                view.FindViewById<ImageView>(Resource.Id.parcel_history_signature)
                    .SetImageBitmap(BitmapFactory.DecodeByteArray(signature, 0, signature.Length));
            }

            var set = this.CreateBindingSet<ParcelHistoryView, ParcelHistoryViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToTrackHomeCommand);
            set.Apply();

            // Hide tab bar
            MainView.SetTabHostToInvisible();

            return view;
        }
    }
}
