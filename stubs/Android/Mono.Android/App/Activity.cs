// Stand-in for Mono.Android's Android.App.Activity and its attribute: a screen with a view tree and
// its lifecycle, which the host drives (create, start, resume, pause, stop, destroy).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        public Intent Intent { get; internal set; }
        public Application Application => Device.Application;
        public View CurrentFocus { get; set; }
        public View ContentView { get; private set; }
        public bool IsFinishing { get; private set; }
        public bool IsResumed { get; private set; }
        public List<Dialog> Dialogs { get; } = new List<Dialog>();
        /// <summary>
        /// Gives a new inflater on each call, where Android returns the window's single inflater.
        /// </summary>
        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// Returns true without passing the event to any view, unlike Android, which dispatches it
        /// to the window's views.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) => true;

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public virtual void SetContentView(View view) => ContentView = view;

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void RunOnUiThread(Action action)
        {
            if (UiThread.Current == null || UiThread.Current.IsOnUiThread)
                action();
            else
                UiThread.Current.Post(_ => action(), null);
        }

        /// <summary>
        /// Does nothing; Android applies the given enter and exit animations to the transition.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Device.OnFinish(this);
        }

        /// <summary>
        /// Finishes this activity and those below it in the task.
        /// </summary>
        public void FinishAffinity() => Device.FinishAffinity(this);

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);

        internal void PerformStart() => OnStart();

        internal void PerformResume()
        {
            if (IsResumed)
                return;
            IsResumed = true;
            OnResume();
        }

        internal void PerformPause()
        {
            if (!IsResumed)
                return;
            IsResumed = false;
            OnPause();
        }

        internal void PerformStop() => OnStop();

        internal void PerformDestroy() => OnDestroy();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }
}
