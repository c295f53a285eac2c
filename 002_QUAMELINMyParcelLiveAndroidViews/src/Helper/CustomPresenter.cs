using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Android.Interfaces;

namespace QUAMELIN.MyParcelLive.Android.Helper
{
    /// <summary>
    /// Shows fragments in the tab screen's content area (realtabcontent), each on the back stack,
    /// and dialog fragments over the current activity. Activities go to the base presenter.
    /// Closing a fragment pops the back stack down to it, so the screens opened after it close too.
    /// </summary>
    public class CustomPresenter : MvxAndroidViewPresenter
    {
        private readonly IFragmentTypeLookup _fragmentTypeLookup;
        private readonly List<(Fragment Fragment, string BackStackName)> _backStack = new List<(Fragment, string)>();
        private FragmentManager _fragmentManager;
        private int _backStackCount;

        public CustomPresenter(IFragmentTypeLookup fragmentTypeLookup)
        {
            _fragmentTypeLookup = fragmentTypeLookup;
        }

        /// <summary>
        /// The tab screen registers its fragment manager each time it is created.
        /// </summary>
        public void RegisterFragmentManager(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
            _backStack.Clear();
        }

        public override Task<bool> Show(MvxViewModelRequest request)
        {
            if (!_fragmentTypeLookup.TryGetFragmentType(request.ViewModelType, out var fragmentType))
            {
                return base.Show(request);
            }

            var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance
                ?? (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(request.ViewModelType);
            var fragment = (Fragment)Activator.CreateInstance(fragmentType, true);

            if (fragment is MvxDialogFragment dialogFragment)
            {
                dialogFragment.ViewModel = viewModel;
                var activity = CurrentActivity as FragmentActivity;
                dialogFragment.Show(activity?.SupportFragmentManager ?? _fragmentManager, fragmentType.Name);
                return Task.FromResult(true);
            }

            ((MvxFragment)fragment).ViewModel = viewModel;
            var backStackName = fragmentType.Name + "#" + ++_backStackCount;
            _fragmentManager.BeginTransaction()
                .Replace(Resource.Id.realtabcontent, fragment, fragmentType.Name)
                .AddToBackStack(backStackName)
                .Commit();
            _backStack.Add((fragment, backStackName));
            return Task.FromResult(true);
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            var dialogFragment = (CurrentActivity as FragmentActivity)?.SupportFragmentManager.Fragments
                .OfType<MvxDialogFragment>().LastOrDefault(f => f.ViewModel == viewModel);
            if (dialogFragment != null)
            {
                dialogFragment.Dismiss();
                return Task.FromResult(true);
            }

            var index = _backStack.FindLastIndex(entry => (entry.Fragment as MvxFragment)?.ViewModel == viewModel);
            if (index < 0)
            {
                return base.Close(viewModel);
            }

            var backStackName = _backStack[index].BackStackName;
            _backStack.RemoveRange(index, _backStack.Count - index);
            if (backStackName != null)
            {
                _fragmentManager.PopBackStackImmediate(backStackName, FragmentManager.PopBackStackInclusive);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Called by a tab's root fragment: it is tracked so it can be found, but it has no back
        /// stack entry of its own.
        /// </summary>
        public void AddToBackStack(Fragment fragment)
        {
            if (!_backStack.Any(entry => entry.Fragment == fragment))
            {
                _backStack.Add((fragment, null));
            }
        }

        /// <summary>
        /// Pops every fragment shown on top of the tabs.
        /// </summary>
        public void ClearBackStack()
        {
            _fragmentManager?.PopBackStackImmediate(null, FragmentManager.PopBackStackInclusive);
            _backStack.Clear();
        }
    }
}
