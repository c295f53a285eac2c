using Android.Content;
using Android.Util;
using MvvmCross.Platforms.Android.Binding.Views;
using QUAMELIN.MyParcelLive.Core.Plugins.InfiniteScroll;

namespace QUAMELIN.MyParcelLive.Android.CustomControls.ListView
{
    /// <summary>
    /// The Track tab's list of matched parcels. When the end of the list is on screen, the view
    /// model's incremental collection is asked for its next batch, one request at a time.
    /// </summary>
    public class IncrementalListView : MvxListView
    {
        private bool _isLoading;

        public IncrementalListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Scroll += OnScroll;
        }

        private async void OnScroll(object sender, ScrollEventArgs e)
        {
            if (_isLoading || e.FirstVisibleItem + e.VisibleItemCount < e.TotalItemCount)
                return;

            if (!(ItemsSource is ICoreSupportIncrementalLoading incrementalSource))
                return;

            _isLoading = true;
            try
            {
                await incrementalSource.LoadMoreItemsAsync();
            }
            finally
            {
                _isLoading = false;
            }
        }
    }
}
