/*
 * Edit variant of PreferredPostOfficeView: the base still sets up the map, the markers and the
 * back button, while this class changes the layout and the header text.
 */
using MvvmCross.Binding.BindingContext;
using Android.Gms.Maps;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using QUAMELIN.MyParcelLive.Android.CustomControls.Builders;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels;
using Android.Text;
using Android.Views;
using Android.Widget;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.PreferredPostOffice
{
    public class EditPreferredPostOfficeView : PreferredPostOfficeView
    {
        public EditPreferredPostOfficeView()
        {
            // This runs after the base constructor. The layout used instead must still hold
            // PostOfficeMapCanvas, HeaderView and regularHeaderBackButton, because the base
            // OnCreateView and SetupMap look them up.
            LayoutId = Resource.Layout.view_editpreferredpostoffice;
        }

        protected MvxFluentBindingDescriptionSet<EditPreferredPostOfficeView, EditPreferredPostOfficeViewModel> CreateSet()
        {
            return this.CreateBindingSet<EditPreferredPostOfficeView, EditPreferredPostOfficeViewModel>();
        }

        protected override LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            // The header text comes from the editPostOfficeHeader resource and is parsed as HTML.
            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.editPostOfficeHeader));
            
            return actionBar;
        }
    }
}
