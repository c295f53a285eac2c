/*
 * A SafePlaceView subclass for the edit-safe-place screen. Its constructor chooses the layout id,
 * and it overrides SetActionBar to give the toolbar an HTML-formatted title. CreateSet builds a
 * binding set typed to EditSafePlaceViewModel.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX;
using MvvmCross.Platforms.Android.Binding;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews.SafePlace
{
    public class EditSafePlaceView : SafePlaceView
    {
        public EditSafePlaceView() : base()
        {
            // LayoutId is set in the constructor, so it is in place before any view is created for
            // this fragment.
            this.LayoutId = Resource.Layout.layout_edit_safe_place;
        }

        protected MvxFluentBindingDescriptionSet<EditSafePlaceView, EditSafePlaceViewModel> CreateSet()
        {
          return this.CreateBindingSet<EditSafePlaceView, EditSafePlaceViewModel>();
        }

        protected override LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            // The header resource is parsed with Html.FromHtml, so markup in it renders as
            // styling.
            textview.TextFormatted = global::Android.Text.Html.FromHtml(Resources.GetString(Resource.String.page_header_edit_safeplace));
            return toolbar;
        }
    }
}
