using Android.Content;
using Android.Util;
using MvvmCross.Platforms.Android.Binding.Views;

namespace QUAMELIN.MyParcelLive.Android.CustomControls.ListView
{
    /// <summary>
    /// The Track tab's list of matched parcels. Its ItemsSource is the view model's incremental
    /// collection, which loads further pages itself.
    /// </summary>
    public class IncrementalListView : MvxListView
    {
        public IncrementalListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
