/*
 * Supplies ViewPager pages from a list of fragment types paired with view models that are already
 * built. GetItem creates the fragment type at a position by its Java class name and assigns the
 * matching view model before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Java.Lang;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.Onboarding
{
    /// <summary>
    /// Pairs a fragment class with the view model that its instance will receive.
    /// </summary>
    public class FragmentInfo
    {
        public Type FragmentType { get; set; }
        public IMvxViewModel ViewModel { get; set; }
    }

    public class MvxViewPagerFragmentAdapter : FragmentStatePagerAdapter
    {
        private readonly Context _context;
        /// <summary>
        /// Count() enumerates Fragments on every call, so a lazy sequence would be evaluated again
        /// each time.
        /// </summary>
        public override int Count => Fragments.Count();
        public IEnumerable<FragmentInfo> Fragments { get; }

        public MvxViewPagerFragmentAdapter(Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments) : base(fragmentManager)
        {
            _context = context;
            Fragments = fragments;
        }

        public override Fragment GetItem(int position)
        {
            // ElementAt throws if the position is outside the sequence.
            var fragmentInfo = Fragments.ElementAt(position);
            // FragmentType must be an MvxFragment subclass, or this cast throws
            // InvalidCastException.
            var fragment = (MvxFragment)Fragment.Instantiate(_context, Class.FromType(fragmentInfo.FragmentType).Name);
            fragment.ViewModel = fragmentInfo.ViewModel;
            return fragment;
        }
    }
}
