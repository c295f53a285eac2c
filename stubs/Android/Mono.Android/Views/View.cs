// Stand-in for Mono.Android's Android.Views: View, ViewGroup and their layout params, the tree observer,
// touch and key events, Window and the layout inflater. Views keep their state; a click runs the
// handlers, as a tap on the device would.
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public class View : Java.Lang.Object
    {
        private int _paddingLeft, _paddingTop, _paddingRight, _paddingBottom;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attributes = attrs;
        }

        public Context Context { get; }
        public IAttributeSet Attributes { get; }
        public int Id { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Selected { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        /// <summary>
        /// These sizes are read from the layout params: a positive size gives itself, while
        /// MatchParent (-1) and WrapContent (-2) give 0. Android reports the size measured by the
        /// last layout pass.
        /// </summary>
        public int Height => LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : 0;
        public int Width => LayoutParameters != null && LayoutParameters.Width > 0 ? LayoutParameters.Width : 0;
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        /// <summary>
        /// Always null here; Android gives the window's token once the view is attached.
        /// </summary>
        public global::Android.OS.IBinder WindowToken => null;

        public event EventHandler Click;

        public bool HasClickHandler => Click != null;

        public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;

        public View FindViewById(int id) => FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => Id == id && id != 0 ? this : null;

        /// <summary>
        /// Runs the click handlers, as a tap does; a disabled view takes no tap.
        /// </summary>
        public virtual bool PerformClick()
        {
            // Android's performClick runs the listener on a disabled view too; this stub returns
            // false and runs no handler.
            if (!Enabled)
                return false;
            OnClick();
            return Click != null;
        }

        public bool CallOnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        public bool IsShown
        {
            get
            {
                // A visible view with no parent counts as shown here; Android reports false for a
                // view not attached to a window.
                for (View v = this; v != null; v = v.Parent)
                {
                    if (v.Visibility != ViewStates.Visible)
                        return false;
                }
                return true;
            }
        }

        public bool GetGlobalVisibleRect(Rect r)
        {
            r.Set(0, 0, Width, Height);
            return IsShown;
        }

        public void RequestLayout()
        {
        }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            (_paddingLeft, _paddingTop, _paddingRight, _paddingBottom) = (left, top, right, bottom);
        }

        /// <summary>
        /// Always true here, and it sets the activity's CurrentFocus; Android returns false for a
        /// view that cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            if (Context is global::Android.App.Activity activity)
                activity.CurrentFocus = this;
            return true;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LayoutTransition LayoutTransition { get; set; }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public IReadOnlyList<View> Children => _children;

        public virtual void AddView(View child)
        {
            // The child is moved from its old parent, where Android throws IllegalStateException
            // for a child that already has one.
            child.Parent?.RemoveView(child);
            _children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View child)
        {
            if (_children.Remove(child))
                child.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children)
                child.Parent = null;
            _children.Clear();
        }

        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        internal override View FindViewTraversal(int id)
        {
            var self = base.FindViewTraversal(id);
            if (self != null)
                return self;
            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                (LeftMargin, TopMargin, RightMargin, BottomMargin) = (left, top, right, bottom);
            }
        }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnScrollChangedListener> _scrollListeners = new List<IOnScrollChangedListener>();

        public interface IOnScrollChangedListener
        {
            void OnScrollChanged();
        }

        public void AddOnScrollChangedListener(IOnScrollChangedListener listener) => _scrollListeners.Add(listener);
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float rawX, float rawY)
        {
            Action = action;
            RawX = rawX;
            RawY = rawY;
        }

        public MotionEventActions Action { get; }
        public float RawX { get; }
        public float RawY { get; }
    }

    public enum Keycode
    {
        Back = 4
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 16,
        AdjustPan = 32
    }

    public class Window : Java.Lang.Object
    {
        public int Width { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public int Height { get; private set; } = ViewGroup.LayoutParams.WrapContent;
        public GravityFlags Gravity { get; private set; }
        public Drawable Background { get; private set; }

        public void SetLayout(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public void SetBackgroundDrawable(Drawable drawable) => Background = drawable;
    }
}
