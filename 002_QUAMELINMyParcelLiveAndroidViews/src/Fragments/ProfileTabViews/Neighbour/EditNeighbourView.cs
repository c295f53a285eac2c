/*
 * Edit variant of NeighbourView: it reuses the base OnCreateView and only changes the layout and
 * the header text.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels;
using Android.Text;
using Android.Views;
using Android.Widget;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.Neighbour
{
    public class EditNeighbourView : NeighbourView
    {
        public EditNeighbourView()
        {
            // Runs after NeighbourView's constructor has set view_neighbour, so OnCreateView
            // inflates this layout instead.
            LayoutId = Resource.Layout.view_editneighbour;
        }

        protected MvxFluentBindingDescriptionSet<EditNeighbourView, EditNeighbourViewModel> CreateSet()
        {
            return this.CreateBindingSet<EditNeighbourView, EditNeighbourViewModel>();
        }

        protected override LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            // The header comes from the editSafePlaceHeader resource, parsed as HTML; the base
            // OnCreateView then looks for regularHeaderBackButton inside the layout returned here.
            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.editSafePlaceHeader));
            
            return actionBar;
        }
    }
}
