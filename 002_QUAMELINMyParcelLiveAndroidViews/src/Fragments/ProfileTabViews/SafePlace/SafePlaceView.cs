/*
 * Shows the safe-place screen as an MvvmCross fragment: OnCreateView inflates the layout in
 * LayoutId, lets the virtual SetActionBar set the header, binds the header back button's click to
 * NavigateBackCommand and calls MainView.SetTabHostToInvisible. A subclass can swap the layout by
 * setting LayoutId in its constructor.
 */
using MvvmCross.Binding.BindingContext;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.SafePlace
{
    public class SafePlaceView : MvxFragment
    {
        /// <summary>
        /// Read on each call to OnCreateView, so a change made later only affects views created
        /// after it.
        /// </summary>
        protected int LayoutId { get; set; }

        public SafePlaceView()
        {
            LayoutId = Resource.Layout.view_profiletab_safeplace;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(LayoutId, null);

            RelativeLayout regularHeaderBackButton = SetActionBar(view).FindViewById<RelativeLayout>(Resource.Id.regularHeaderBackButton);

            var set = CreateSet();
            set.Bind(regularHeaderBackButton).For("Click").To(vm => vm.NavigateBackCommand);
            set.Apply();

            MainView.SetTabHostToInvisible();

            return view;
        }

        protected MvxFluentBindingDescriptionSet<SafePlaceView, SafePlaceViewModel> CreateSet()
        {
            return this.CreateBindingSet<SafePlaceView, SafePlaceViewModel>();
        }

        protected virtual LinearLayout SetActionBar(View view)
        {
            LinearLayout actionBar = view.FindViewById<LinearLayout>(Resource.Id.HeaderView);

            // The text comes from the safePlaceHeader resource with no HTML parsing, and
            // OnCreateView finds regularHeaderBackButton inside the layout returned here.
            actionBar.FindViewById<TextView>(Resource.Id.Header_Text).Text = Resources.GetString(Resource.String.safePlaceHeader);
            
            return actionBar;
        }
    }
}
