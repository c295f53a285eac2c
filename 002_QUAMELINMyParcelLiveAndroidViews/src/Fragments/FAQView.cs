using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    /// <summary>
    /// The list of FAQ questions; each question row opens its FAQnView through the layout's click
    /// bindings. Like the FAQ answer pages it leaves the tab bar as it is.
    /// </summary>
    public class FAQView : MvxFragment<FAQViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_faq, null);

            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            toolbar.FindViewById<TextView>(Resource.Id.PageTitle).Text = Resources.GetString(Resource.String.faqs);
            var backButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.BackButton);

            var set = this.CreateBindingSet<FAQView, FAQViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToMoreCommand);
            set.Apply();

            return view;
        }
    }
}
