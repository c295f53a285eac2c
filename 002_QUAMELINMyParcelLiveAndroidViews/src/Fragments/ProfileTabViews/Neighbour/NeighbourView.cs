/*
 * Shows the neighbour screen as an MvvmCross fragment: OnCreateView inflates the layout named by
 * LayoutId, lets SetActionBar fill the header, binds the header back button to the view model's
 * NavigateBackCommand and calls MainView.SetTabHostToInvisible. Subclasses change the screen by
 * setting LayoutId in their constructor and overriding SetActionBar.
 */
using MvvmCross.Binding.BindingContext;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.Neighbour
{
    public class NeighbourView : MvxFragment
    {
        protected int LayoutId { get; set; }

        public NeighbourView()
        {
            LayoutId = Resource.Layout.view_neighbour;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate inflates the layout with MvvmCross bindings; with a null root the
            // view comes back unattached, and the fragment system adds it to the container.
            View view = this.BindingInflate(LayoutId, null);

            // The back button is searched only inside the header that SetActionBar returns, so an
            // override must return the layout that contains it.
            RelativeLayout regularHeaderBackButton = SetActionBar(view).FindViewById<RelativeLayout>(Resource.Id.regularHeaderBackButton);

            var set = CreateSet();
            set.Bind(regularHeaderBackButton).For("Click").To(vm => vm.NavigateBackCommand);
            // The click binding takes effect only once Apply is called.
            set.Apply();

            MainView.SetTabHostToInvisible();

            return view;
        }

        protected MvxFluentBindingDescriptionSet<NeighbourView, NeighbourViewModel> CreateSet()
        {
            return this.CreateBindingSet<NeighbourView, NeighbourViewModel>();
        }

        protected virtual LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).Text = Resources.GetString(Resource.String.neighbourHeader);
            
            return actionBar;
        }
    }
}
