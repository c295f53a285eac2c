// Stand-in for the AndroidX widgets the app names (Xamarin.AndroidX.ViewPager, .Core, .SwipeRefreshLayout):
// the view pager, NestedScrollView, SwipeRefreshLayout and ContextCompat.
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
    }

    /// <summary>
    /// Shows the fragment of the current page in itself.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter _adapter;
        private AndroidX.Fragment.App.Fragment _page;

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CurrentItem { get; private set; }

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                CurrentItem = -1;
                SetCurrentItem(0, false);
            }
        }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // Unlike AndroidX, which clamps an out-of-range index and takes any PagerAdapter, this
            // stub ignores such an index, any other adapter and smoothScroll.
            if (item == CurrentItem || !(_adapter is AndroidX.Fragment.App.FragmentStatePagerAdapter adapter) || item < 0 || item >= adapter.Count)
                return;
            CurrentItem = item;
            var transaction = adapter.FragmentManager.BeginTransaction();
            if (_page != null)
                transaction.Remove(_page);
            _page = adapter.GetItem(item);
            transaction.Add(Id, _page, "page" + item).CommitNow();
        }
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// Unlike ContextCompat on newer Android, this reads the color without the context's theme.
        /// </summary>
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }
}

namespace AndroidX.Core.App
{
    internal static class NamespaceMarker
    {
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    /// <summary>
    /// A tap on it stands for the pull-down gesture: it shows the spinner and raises Refresh.
    /// </summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler Refresh;

        public virtual bool Refreshing { get; set; }

        public override bool PerformClick()
        {
            if (!Enabled)
                return false;
            Refreshing = true;
            OnRefresh();
            return true;
        }

        protected virtual void OnRefresh() => Refresh?.Invoke(this, EventArgs.Empty);
    }
}
