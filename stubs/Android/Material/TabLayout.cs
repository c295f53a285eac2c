// Stand-in for Google.Android.Material (Xamarin.Google.Android.Material): the tab layout that shows a
// view pager's pages as dots.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Tabs
{
    public class TabLayout : ViewGroup
    {
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AndroidX.ViewPager.Widget.ViewPager ViewPager { get; private set; }

        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager, bool autoRefresh) => ViewPager = viewPager;
    }
}

namespace Google.Android.Material.RadioButton
{
    internal static class NamespaceMarker
    {
    }
}
