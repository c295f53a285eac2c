// Stand-in for Mono.Android's Android.Content: Context, ContextWrapper, Intent and the dialog interfaces.
// Starting an activity hands the intent to the host, which starts the activity or records the intent.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => global::Android.App.Application.Context;
        public virtual PackageManager PackageManager => Device.PackageManager;
        public virtual Resources Resources => Device.Resources;
        public virtual AssetManager Assets => Device.Assets;

        public const string InputMethodService = "input_method";

        public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent);

        /// <summary>
        /// Only input_method gives a service, and a new manager on each call. Any other name gives
        /// null here, where Android returns the matching system service.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) =>
            name == InputMethodService ? new global::Android.Views.InputMethods.InputMethodManager() : null;
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        public ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        public Intent(string action, global::Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The context is ignored and only the activity type is kept as the component, where
        /// Android takes the package name from the context.
        /// </summary>
        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public string Action { get; set; }
        public global::Android.Net.Uri Data { get; private set; }
        public Type Component { get; }
        public string Package { get; set; }
        public ActivityFlags Flags { get; private set; }
        public System.Collections.Generic.List<string> Categories { get; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// What the host hands the started activity, such as its view model request.
        /// </summary>
        public object Extra { get; set; }

        public Intent SetData(global::Android.Net.Uri uri)
        {
            Data = uri;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public override string ToString() =>
            $"{Action ?? Component?.Name}{(Package != null ? " " + Package : "")}{(Data != null ? " " + Data : "")}";
    }

    public interface IDialogInterface
    {
        void Dismiss();
    }

    public interface IDialogInterfaceOnKeyListener
    {
        bool OnKey(IDialogInterface dialog, global::Android.Views.Keycode keyCode, global::Android.Views.KeyEvent e);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        UiMode = 0x200
    }

    [Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    /// <summary>
    /// The packages installed on the device are those the host was told of.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (!Device.InstalledPackages.Contains(packageName))
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName };
        }

        /// <summary>
        /// Gives an ACTION_MAIN intent that names only the package. Android's launch intent also
        /// carries the launcher category, a component and the NewTask flag.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName) =>
            Device.InstalledPackages.Contains(packageName) ? new Intent(Intent.ActionMain, null) { Package = packageName } : null;
    }
}
