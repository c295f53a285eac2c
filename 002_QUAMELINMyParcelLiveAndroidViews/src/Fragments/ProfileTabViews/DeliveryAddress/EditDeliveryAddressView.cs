/*
 * Gives the delivery-address screen its edit variant: it swaps in the edit layout and strings and
 * overrides SetActionBar so that the header shows the edit text rendered from HTML.
 */
using MvvmCross.Binding.BindingContext;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using System;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.DeliveryAddress
{
    public class EditDeliveryAddressView : DeliveryAddressView
    {
        public EditDeliveryAddressView()
        {
            // The base constructor runs before this body, so these values replace anything
            // DeliveryAddressView's constructor assigned to the same properties.
            LayoutId = Resource.Layout.view_editdeliveryaddress;
            PageTitle = Strings.EditDeliveryAddress;
            PageHeader = Strings.EditDeliveryAddressHeader;
        }

        protected MvxFluentBindingDescriptionSet<EditDeliveryAddressView, EditDeliveryAddressViewModel> CreateSet()
        {
            return this.CreateBindingSet<EditDeliveryAddressView, EditDeliveryAddressViewModel>();
        }

        protected override LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            // Html.FromHtml turns markup in the string resource into styled text, which is why the
            // result goes to TextFormatted rather than Text.
            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.editDeliveryAddressHeader));
            
            return actionBar;
        }
    }
}
