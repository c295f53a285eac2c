// Stand-in for the Android system around the app: it creates the application, starts activities and
// drives their lifecycle, keeps the task's activity stack, brings other apps to the front for their
// intents, each over the last, and takes the user's input (tap, type, pick a row, Back) on the screen
// of the top activity and its dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
    public interface IHasRows
    {
        IReadOnlyList<string> Rows { get; }

        void TapRow(int index);
    }

    /// <summary>
    /// The user asked for something the screen does not offer.
    /// </summary>
    public class DeviceInputException : Exception
    {
        public DeviceInputException(string message) : base(message)
        {
        }
    }

    public static class Device
    {
        private static readonly List<Activity> Task = new List<Activity>();
        private static readonly List<Intent> OtherApps = new List<Intent>();

        public static Application Application { get; private set; }
        public static PackageManager PackageManager { get; } = new PackageManager();
        public static Resources Resources { get; } = new Resources();
        public static AssetManager Assets { get; } = new AssetManager();
        public static HashSet<string> InstalledPackages { get; } = new HashSet<string>();

        /// <summary>
        /// The other app (a browser, a store, another app) in front of this one, as the intent that
        /// opened it last; null while this app is shown.
        /// </summary>
        public static Intent OtherApp => OtherApps.LastOrDefault();

        public static IReadOnlyList<Activity> Activities => Task;
        public static bool KeyboardShown { get; set; }
        public static Activity TopActivity => Task.LastOrDefault(a => !a.IsFinishing);

        /// <summary>
        /// Set when the last activity has finished: the app is closed.
        /// </summary>
        public static bool IsClosed => Application != null && Task.Count == 0;

        /// <summary>
        /// Creates the application through the constructor Android uses and starts the launcher
        /// activity, on the calling thread, which becomes the UI thread.
        /// </summary>
        public static void Start(Type applicationType, Type launcherActivity)
        {
            UiThread.Install();
            // The app blocks pool threads on async work (GetAwaiter().GetResult()); enough threads
            // keep that from starving the pool, as on a phone.
            System.Threading.ThreadPool.SetMinThreads(32, 32);
            ResourceTable.Load(applicationType.Assembly);
            Task.Clear();
            OtherApps.Clear();
            var app = (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            Application = app;
            Application.Context = app;
            app.OnCreate();
            app.StartActivity(new Intent(app, launcherActivity));
            UiThread.Current.RunUntilIdle();
        }

        internal static void StartActivity(Context from, Intent intent)
        {
            // As on Android, the new activity is created, or the other app opened, from the UI
            // thread's queue.
            UiThread.Current.Post(_ =>
            {
                if (intent.Component == null)
                    Leave(intent);
                else
                    Launch(intent);
            }, null);
        }

        /// <summary>
        /// Another app comes to the front: this app's activity is paused and stopped until Back.
        /// </summary>
        private static void Leave(Intent intent)
        {
            var top = OtherApp == null ? TopActivity : null;
            OtherApps.Add(intent);
            top?.PerformPause();
            top?.PerformStop();
        }

        private static void Launch(Intent intent)
        {
            var previous = TopActivity;
            previous?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Task.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing)
                return;
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null)
            {
                previous.PerformStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    previous.Finish();
            }
        }

        internal static void OnFinish(Activity activity)
        {
            var wasTop = Task.LastOrDefault() == activity;
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            Task.Remove(activity);
            if (wasTop)
            {
                var top = TopActivity;
                if (top != null)
                {
                    top.PerformStart();
                    top.PerformResume();
                }
            }
        }

        internal static void FinishAffinity(Activity activity)
        {
            var index = Task.IndexOf(activity);
            for (var i = Task.Count - 1; i >= 0 && i <= index; i--)
                Task[i].Finish();
        }

        // ---- The user's input ----

        /// <summary>
        /// Back: from another app it returns to the one opened before it, or to this one, which
        /// starts and resumes again; else the top dialog takes it first, then the activity.
        /// </summary>
        public static void Back()
        {
            var activity = TopActivity ?? throw new DeviceInputException("The app is closed");
            if (OtherApp != null)
            {
                OtherApps.RemoveAt(OtherApps.Count - 1);
                if (OtherApp != null)
                    return;
                activity.PerformStart();
                activity.PerformResume();
                return;
            }
            var dialog = activity.Dialogs.LastOrDefault();
            if (dialog != null)
                dialog.OnBackPressed();
            else
                activity.OnBackPressed();
        }

        /// <summary>
        /// A tap on a view (by id name or visible text), a dialog button or a tab. The activity
        /// sees the touch first, as Android dispatches it.
        /// </summary>
        public static void Tap(string target)
        {
            var activity = Front();
            var dialog = activity.Dialogs.LastOrDefault();
            if (dialog is AlertDialog alert)
            {
                var index = alert.Buttons.FindIndex(b => string.Equals(b.Text, target, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                    throw new DeviceInputException($"No button '{target}' on the dialog");
                alert.PressButton(index);
                return;
            }

            var root = dialog?.ContentView ?? activity.ContentView;
            var view = Find(root, target);
            if (view == null)
            {
                var web = Visible(root).OfType<WebView>().FirstOrDefault(w => w.Links.Any(l => l.Text == target));
                if (web != null)
                {
                    web.FollowLink(web.Links.First(l => l.Text == target).Href);
                    return;
                }
                throw new DeviceInputException($"Nothing to tap named '{target}' on the screen");
            }
            activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, -1, -1));
            view.PerformClick();
            if (view is EditText)
            {
                view.RequestFocus();
                KeyboardShown = true;
            }
        }

        /// <summary>
        /// Typing into an edit text replaces its text.
        /// </summary>
        public static void Type(string id, string text)
        {
            var view = FindOnScreen(id) as EditText ?? throw new DeviceInputException($"No edit text '{id}' on the screen");
            if (!view.Enabled)
                throw new DeviceInputException($"'{id}' is disabled");
            view.RequestFocus();
            KeyboardShown = true;
            view.Text = text;
        }

        /// <summary>
        /// A tap on row n of a list, spinner or map.
        /// </summary>
        public static void Item(string id, int index)
        {
            var view = FindOnScreen(id) ?? throw new DeviceInputException($"No '{id}' on the screen");
            if (view is AdapterView adapterView)
            {
                if (!adapterView.PerformItemClick(index))
                    throw new DeviceInputException($"'{id}' has no row {index}");
                return;
            }
            var rows = view as IHasRows ?? Visible(view).OfType<IHasRows>().FirstOrDefault()
                ?? throw new DeviceInputException($"'{id}' has no rows");
            rows.TapRow(index);
        }

        /// <summary>
        /// The page's script calling an interface the app added to a web view on the screen.
        /// </summary>
        public static void Script(string interfaceName, string method, string argument)
        {
            var activity = Front();
            var web = activity.Dialogs.Select(d => d.ContentView).Append(activity.ContentView)
                .SelectMany(Visible).OfType<WebView>().FirstOrDefault(w => w.HasJavascriptInterface(interfaceName))
                ?? throw new DeviceInputException($"No page on the screen has the interface '{interfaceName}'");
            web.CallJavascriptInterface(interfaceName, method, argument);
        }

        public static View FindOnScreen(string target)
        {
            var activity = Front();
            var dialog = activity.Dialogs.LastOrDefault();
            return Find(dialog?.ContentView ?? activity.ContentView, target);
        }

        /// <summary>
        /// The top activity, when this app is the one in front.
        /// </summary>
        private static Activity Front()
        {
            if (OtherApp != null)
                throw new DeviceInputException("Another app is in front; back returns to this one");
            return TopActivity ?? throw new DeviceInputException("The app is closed");
        }

        private static View Find(View root, string target)
        {
            var views = Visible(root).ToList();
            return views.FirstOrDefault(v => IdName(v) == target)
                ?? views.OfType<TextView>().FirstOrDefault(v => string.Equals(v.Text, target, StringComparison.OrdinalIgnoreCase) && Clickable(v))
                ?? views.OfType<TextView>().Where(v => string.Equals(v.Text, target, StringComparison.OrdinalIgnoreCase)).Select(ClickableAncestor).FirstOrDefault(v => v != null);
        }

        private static bool Clickable(View view) => view is Button || view.HasClickHandler;

        private static View ClickableAncestor(View view)
        {
            for (var v = view; v != null; v = v.Parent)
            {
                if (Clickable(v))
                    return v;
            }
            return null;
        }

        /// <summary>
        /// The views shown: visible ones, and in a frame only its last visible child, which covers
        /// the others.
        /// </summary>
        public static IEnumerable<View> Visible(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            if (root is ViewGroup group)
            {
                var children = group.Children.ToList();
                if (root.GetType() == typeof(FrameLayout))
                    children = children.Where(c => c.Visibility == ViewStates.Visible).TakeLast(1).ToList();
                foreach (var child in children)
                {
                    foreach (var view in Visible(child))
                        yield return view;
                }
            }
        }

        public static string IdName(View view)
        {
            if (view.Id == 0)
                return null;
            return ResourceTable.Current.NameOf("id", view.Id)
                ?? typeof(global::Android.Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == view.Id)?.Name.ToLowerInvariant();
        }
    }
}
