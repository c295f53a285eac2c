// Stand-in for AndroidX.Fragment (Xamarin.AndroidX.Fragment): fragments, dialog fragments, the fragment
// manager with its transactions and back stack, and FragmentActivity. A fragment added to a container
// gets its view made and put in that container, and follows the activity's resume and pause. Its child
// fragments go in containers of its view, and are destroyed with it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        private bool _created;
        private bool _resumed;
        private FragmentManager _childFragmentManager;

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        /// <summary>
        /// A fragment with no activity falls back to the device resources in this stub, unlike
        /// AndroidX, which throws IllegalStateException when the fragment is not attached to a
        /// context.
        /// </summary>
        public Resources Resources => Activity?.Resources ?? Device.Resources;
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(this);
        public View View { get; private set; }
        public string Tag { get; internal set; }
        public bool IsAdded => FragmentManager != null && FragmentManager.Added.Contains(this);
        internal int ContainerId { get; set; }
        internal bool IsDetached { get; set; }

        public static Fragment Instantiate(Context context, string fname) =>
            (Fragment)Activator.CreateInstance(Type.GetType(fname, true));

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        internal void PerformCreate()
        {
            if (_created)
                return;
            _created = true;
            OnCreate(null);
        }

        internal virtual void PerformCreateView()
        {
            var container = ContainerId == 0 ? null : FragmentManager.FindContainer(ContainerId);
            View = OnCreateView(new LayoutInflater(Activity), container, null);
            if (View != null && container != null)
                container.AddView(View);
            OnViewCreated(View, null);
            // OnStart runs as soon as the view is made, whatever the activity's state, and OnStop
            // only when the view is destroyed; AndroidX instead starts and stops fragments along
            // with the host activity.
            OnStart();
            if (Activity.IsResumed)
                PerformResume();
        }

        internal void PerformResume()
        {
            if (_resumed || View == null && !(this is DialogFragment))
                return;
            _resumed = true;
            OnResume();
        }

        internal void PerformPause()
        {
            if (!_resumed)
                return;
            _resumed = false;
            OnPause();
        }

        internal virtual void PerformDestroyView()
        {
            PerformPause();
            OnStop();
            OnDestroyView();
            View?.Parent?.RemoveView(View);
            View = null;
        }

        internal void PerformDestroy()
        {
            _childFragmentManager?.DispatchDestroy();
            OnDestroy();
            _created = false;
        }
    }

    /// <summary>
    /// Shows its view in a dialog over the activity; dismissing the dialog removes the fragment.
    /// </summary>
    public class DialogFragment : Fragment
    {
        public const int StyleNoFrame = 2;

        private bool _removing;

        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public int Style { get; private set; }
        public int Theme { get; private set; }

        public void SetStyle(int style, int theme)
        {
            Style = style;
            Theme = theme;
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_removing && IsAdded)
                FragmentManager.BeginTransaction().Remove(this).CommitNow();
        }

        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(0, this, tag).Commit();

        public void Dismiss()
        {
            // Removal here is immediate through CommitNow, whether from OnDismiss or this branch,
            // while AndroidX's Dismiss commits the removal asynchronously.
            if (Dialog != null && Dialog.IsShowing)
                Dialog.Dismiss();
            else if (IsAdded)
                FragmentManager.BeginTransaction().Remove(this).CommitNow();
        }

        internal override void PerformCreateView()
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            Dialog.Name = GetType().Name;
            Dialog.DismissEvent += (s, e) => OnDismiss(Dialog);
            base.PerformCreateView();
            Dialog.SetContentView(View);
            Dialog.Show();
        }

        internal override void PerformDestroyView()
        {
            _removing = true;
            Dialog?.Dismiss();
            _removing = false;
            base.PerformDestroyView();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        internal readonly List<Fragment> Added = new List<Fragment>();
        private readonly List<FragmentTransaction> _backStack = new List<FragmentTransaction>();
        private readonly FragmentActivity _activity;
        private readonly Fragment _host;

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        internal FragmentManager(Fragment host)
        {
            _host = host;
        }

        internal FragmentActivity Activity => _host?.Activity ?? _activity;

        public IList<Fragment> Fragments => Added.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>
        /// The fragment shown in a container: the last one added there and not detached.
        /// </summary>
        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.ContainerId == id && !f.IsDetached);

        /// <summary>
        /// Commits still waiting on the UI thread's queue are not run first here, unlike AndroidX,
        /// which executes pending transactions before popping.
        /// </summary>
        public bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0)
                return false;
            var transaction = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            transaction.Reverse();
            return true;
        }

        /// <summary>
        /// Pops down to the entry of that name, and that entry too with PopBackStackInclusive; a null
        /// name with PopBackStackInclusive pops them all.
        /// </summary>
        public bool PopBackStackImmediate(string name, int flags)
        {
            // A null name without PopBackStackInclusive pops nothing and returns false in this
            // stub, while AndroidX pops the top entry.
            var index = name == null ? (flags & PopBackStackInclusive) != 0 ? 0 : _backStack.Count : _backStack.FindLastIndex(t => t.Name == name);
            if (index < 0)
                return false;
            if (name != null && (flags & PopBackStackInclusive) == 0)
                index++;
            var popped = false;
            while (_backStack.Count > index)
                popped |= PopBackStackImmediate();
            return popped;
        }

        internal void AddToBackStack(FragmentTransaction transaction) => _backStack.Add(transaction);

        internal ViewGroup FindContainer(int id) =>
            (_host != null ? new[] { _host.View } : Activity.Dialogs.Select(d => d.ContentView).Append(Activity.ContentView))
                .Select(root => root?.FindViewById<ViewGroup>(id)).FirstOrDefault(v => v != null)
            ?? throw new InvalidOperationException($"The container {ResourceTable.Current.NameOf("id", id)} of a fragment is not on the screen");

        internal void AddFragment(Fragment fragment)
        {
            fragment.FragmentManager = this;
            fragment.Activity = Activity;
            fragment.IsDetached = false;
            Added.Add(fragment);
            fragment.PerformCreate();
            fragment.PerformCreateView();
        }

        internal void RemoveFragment(Fragment fragment)
        {
            if (!Added.Remove(fragment))
                return;
            if (!fragment.IsDetached)
                fragment.PerformDestroyView();
            fragment.PerformDestroy();
        }

        internal void DetachFragment(Fragment fragment)
        {
            if (fragment.IsDetached)
                return;
            fragment.IsDetached = true;
            fragment.PerformDestroyView();
        }

        internal void AttachFragment(Fragment fragment)
        {
            if (!fragment.IsDetached)
                return;
            fragment.IsDetached = false;
            Added.Remove(fragment);
            Added.Add(fragment);
            fragment.PerformCreateView();
        }

        internal void DispatchResume()
        {
            foreach (var fragment in Added.Where(f => !f.IsDetached).ToList())
                fragment.PerformResume();
        }

        internal void DispatchPause()
        {
            foreach (var fragment in Added.ToList())
                fragment.PerformPause();
        }

        internal void DispatchDestroy()
        {
            foreach (var fragment in Added.ToList())
                RemoveFragment(fragment);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private enum Op
        {
            Add,
            Remove,
            Detach,
            Attach
        }

        private readonly FragmentManager _manager;
        private readonly List<Action> _planned = new List<Action>();
        private readonly List<(Op Op, Fragment Fragment)> _done = new List<(Op, Fragment)>();
        private bool _addToBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public string Name { get; private set; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _planned.Add(() =>
            {
                fragment.ContainerId = containerViewId;
                fragment.Tag = tag;
                Run(Op.Add, fragment);
            });
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _planned.Add(() =>
            {
                foreach (var old in _manager.Added.Where(f => f.ContainerId == containerViewId && !f.IsDetached).ToList())
                    Run(Op.Remove, old);
                fragment.ContainerId = containerViewId;
                fragment.Tag = tag;
                Run(Op.Add, fragment);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _planned.Add(() => Run(Op.Remove, fragment));
            return this;
        }

        public FragmentTransaction Detach(Fragment fragment)
        {
            _planned.Add(() => Run(Op.Detach, fragment));
            return this;
        }

        public FragmentTransaction Attach(Fragment fragment)
        {
            _planned.Add(() => Run(Op.Attach, fragment));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            _addToBackStack = true;
            Name = name;
            return this;
        }

        /// <summary>
        /// Runs from the UI thread's queue, as on Android.
        /// </summary>
        public int Commit()
        {
            UiThread.Current.Post(_ => CommitNow(), null);
            // Always 0 in this stub; AndroidX returns the back stack entry's identifier when
            // AddToBackStack was called and a negative number otherwise.
            return 0;
        }

        public void CommitNow()
        {
            foreach (var action in _planned)
                action();
            // This stub lets CommitNow put the transaction on the back stack, unlike AndroidX,
            // which throws IllegalStateException for a transaction marked with AddToBackStack.
            if (_addToBackStack)
                _manager.AddToBackStack(this);
        }

        internal void Reverse()
        {
            for (var i = _done.Count - 1; i >= 0; i--)
            {
                var (op, fragment) = _done[i];
                switch (op)
                {
                    case Op.Add: _manager.RemoveFragment(fragment); break;
                    case Op.Remove: _manager.AddFragment(fragment); break;
                    case Op.Detach: _manager.AttachFragment(fragment); break;
                    case Op.Attach: _manager.DetachFragment(fragment); break;
                }
            }
        }

        private void Run(Op op, Fragment fragment)
        {
            _done.Add((op, fragment));
            switch (op)
            {
                case Op.Add: _manager.AddFragment(fragment); break;
                case Op.Remove: _manager.RemoveFragment(fragment); break;
                case Op.Detach: _manager.DetachFragment(fragment); break;
                case Op.Attach: _manager.AttachFragment(fragment); break;
            }
        }
    }

    public class FragmentActivity : global::Android.App.Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.DispatchResume();
        }

        protected override void OnPause()
        {
            SupportFragmentManager.DispatchPause();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.DispatchDestroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Back pops the fragment back stack first, then finishes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                Finish();
        }
    }

    /// <summary>
    /// Makes the fragment of each page; the pager shows the current one.
    /// </summary>
    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            FragmentManager = fm;
        }

        public FragmentManager FragmentManager { get; }

        public abstract Fragment GetItem(int position);
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }
}
