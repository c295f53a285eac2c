/*
 * A registration step fragment for the delivery address. It inflates LayoutId, fills the toolbar
 * title and the header from PageTitle and PageHeader, binds the back and close buttons to
 * DeliveryAddressViewModel commands, and hides the main tab host. The protected properties and the
 * virtual SetActionBar let subclasses change the layout, texts and toolbar setup.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using Strings = QUAMELIN.MyParcelLive.Core.Resources.Strings;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.DeliveryAddress
{
    public class DeliveryAddressView : MvxFragment
    {
        /// <summary>
        /// Sets the defaults used by OnCreateView; a subclass constructor runs after this one and
        /// can replace them.
        /// </summary>
        public DeliveryAddressView()
        {
            LayoutId = Resource.Layout.fragment_delivery_address;
            PageTitle = Strings.Register;
            PageHeader = Strings.DeliveryAddressHeader;
        }

        /// <summary>
        /// The layout must contain toolbarLayout, toolbar_title and viewHeader, or the lookups that
        /// follow return null.
        /// </summary>
        protected int LayoutId { get; set; }

        protected string PageTitle { get; set; }
        protected string PageHeader { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var viewLayout = this.BindingInflate(LayoutId, null);

            var toolbar = SetActionBar(viewLayout);
            // Both buttons are looked up inside the toolbar, so any layout a subclass chooses
            // needs both IDs there.
            var closeButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.regCloseButtonLayout);
            var backButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.toolbarBackLayout);

            SetHeader(viewLayout);

            // The bindings resolve against DeliveryAddressViewModel, so any view model used here
            // must expose NavigateBackCommand and CloseRegistrationCommand.
            var set = CreateSet();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackCommand);
            set.Bind(closeButton).For("Click").To(vm => vm.CloseRegistrationCommand);
            set.Apply();
            // The tab host is hidden every time the view is created; nothing in this class shows
            // it again.
            MainView.SetTabHostToInvisible();

            return viewLayout;
        }

        private void SetHeader(View viewLayout)
        {
            // The header text is set once when the view is created; it is not bound.
            viewLayout.FindViewById<TextView>(Resource.Id.viewHeader).Text = PageHeader;
        }

        protected MvxFluentBindingDescriptionSet<DeliveryAddressView, DeliveryAddressViewModel> CreateSet()
        {
            return this.CreateBindingSet<DeliveryAddressView, DeliveryAddressViewModel>();
        }

        protected virtual LinearLayout SetActionBar(View view)
        {
            var barLayout = view.FindViewById<LinearLayout>(Resource.Id.toolbarLayout);
            barLayout.FindViewById<TextView>(Resource.Id.toolbar_title).Text = PageTitle;
            return barLayout;
        }
    }
}
