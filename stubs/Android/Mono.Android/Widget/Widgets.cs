// Stand-in for Mono.Android's Android.Widget: text views, edit texts, buttons, radio buttons,
// the layouts, images, progress bars, scroll views and the adapter views. Each keeps the state a user
// would see and raises the events a tap or typing would.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string _text = string.Empty;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => _text;
            set
            {
                var text = value ?? string.Empty;
                Formatted = null;
                // Assigning the same text raises no TextChanged in this stub, whereas Android's
                // TextView notifies its text watchers on every setText call.
                if (_text == text)
                    return;
                _text = text;
                TextChanged?.Invoke(this, new TextChangedEventArgs(text));
            }
        }

        /// <summary>
        /// Styled text; its links open when the view has a LinkMovementMethod and is tapped.
        /// </summary>
        public ISpanned TextFormatted
        {
            get => Formatted ?? new SpannableString(Text);
            set
            {
                Text = value?.ToString();
                Formatted = value;
            }
        }

        private ISpanned Formatted { get; set; }

        public string Hint { get; set; }
        public float TextSize { get; set; }
        public Typeface Typeface { get; set; }
        public Color TextColor { get; private set; }
        public IMovementMethod MovementMethod { get; set; }

        public void SetTextColor(Color color) => TextColor = color;

        public void SetTypeface(Typeface typeface, TypefaceStyle style) => Typeface = Typeface.Create(typeface, style);

        protected override void OnClick()
        {
            base.OnClick();
            // Any click opens the first URL span, wherever the tap lands; Android's
            // LinkMovementMethod opens a link only when the touch falls on that link's span.
            if (MovementMethod is LinkMovementMethod && Formatted is SpannableString spanned && spanned.Urls.Count > 0)
            {
                var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(spanned.Urls[0]));
                Context.StartActivity(intent);
            }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                if (value && this is RadioButton && Parent is RadioGroup group)
                    group.OnChildChecked((RadioButton)this);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            if (!Enabled)
                return false;
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        // A checked radio button stays checked when tapped again.
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal void OnChildChecked(RadioButton checkedButton)
        {
            foreach (var button in Children.OfType<RadioButton>().Where(b => b != checkedButton))
                button.Checked = false;
        }
    }

    public enum LayoutRules
    {
        CenterVertical = 15
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly HashSet<LayoutRules> _rules = new HashSet<LayoutRules>();

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public void AddRule(LayoutRules verb) => _rules.Add(verb);

            public void RemoveRule(LayoutRules verb) => _rules.Remove(verb);
        }
    }

    /// <summary>
    /// Children stack on top of each other; the last one shown is the one seen.
    /// </summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ScrollY { get; set; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ImageResource { get; private set; }

        public global::Android.Graphics.Bitmap ImageBitmap { get; private set; }

        public void SetImageResource(int resId) => ImageResource = resId;

        public void SetImageBitmap(global::Android.Graphics.Bitmap bm) => ImageBitmap = bm;
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public global::Android.Graphics.Drawables.Drawable DividerDrawable { get; private set; }

        public void SetDividerDrawable(global::Android.Graphics.Drawables.Drawable drawable) => DividerDrawable = drawable;
    }

    /// <summary>
    /// Tabs with indicator views in the TabWidget; a tap on an indicator selects its tab while the
    /// widget is enabled.
    /// </summary>
    public class TabHost : FrameLayout
    {
        private readonly List<TabSpec> _tabs = new List<TabSpec>();

        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        public TabWidget TabWidget { get; private set; }
        public int CurrentTab { get; private set; } = -1;
        public string CurrentTabTag => CurrentTab >= 0 ? _tabs[CurrentTab].Tag : null;

        public void Setup()
        {
            TabWidget = FindViewById<TabWidget>(global::Android.Resource.Id.Tabs)
                ?? throw new InvalidOperationException("The tab host holds no tab widget with the id tabs");
            if (FindViewById<FrameLayout>(global::Android.Resource.Id.Tabcontent) == null)
                throw new InvalidOperationException("The tab host holds no frame with the id tabcontent");
        }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        public void AddTab(TabSpec tabSpec)
        {
            _tabs.Add(tabSpec);
            var index = _tabs.Count - 1;
            // A spec without an indicator is accepted here and just adds no view to the widget;
            // Android's TabHost.addTab throws when a spec has no indicator.
            if (tabSpec.Indicator != null)
            {
                tabSpec.Indicator.Click += (s, e) =>
                {
                    if (TabWidget.Enabled)
                        SetCurrentTab(index);
                };
                TabWidget.AddView(tabSpec.Indicator);
            }
            if (CurrentTab < 0)
                SetCurrentTab(0);
        }

        public void SetCurrentTabByTag(string tag)
        {
            var index = _tabs.FindIndex(t => t.Tag == tag);
            if (index >= 0)
                SetCurrentTab(index);
        }

        public void SetCurrentTab(int index)
        {
            // An index outside the tabs makes the list indexer below throw in this stub; Android's
            // TabHost ignores an index below zero or past the last tab.
            if (index == CurrentTab)
                return;
            if (CurrentTab >= 0 && _tabs[CurrentTab].Indicator != null)
                _tabs[CurrentTab].Indicator.Selected = false;
            CurrentTab = index;
            if (_tabs[index].Indicator != null)
                _tabs[index].Indicator.Selected = true;
            TabChanged?.Invoke(this, new TabChangeEventArgs(_tabs[index].Tag));
        }

        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag)
            {
                Tag = tag;
            }

            public string Tag { get; }
            public View Indicator { get; private set; }

            public TabSpec SetIndicator(View view)
            {
                Indicator = view;
                return this;
            }

            /// <summary>
            /// The view id is ignored, so no content view is shown or hidden when the tab changes;
            /// Android's TabHost shows that view for its tab and hides the others.
            /// </summary>
            public TabSpec SetContent(int viewId) => this;
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId)
            {
                TabId = tabId;
            }

            public string TabId { get; }
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; }
    }

    public class ItemSelectedEventArgs : EventArgs
    {
        public ItemSelectedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; }
    }

    /// <summary>
    /// Shows one row view for each item of its adapter.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int SelectedItemPosition { get; private set; } = -1;

        /// <summary>
        /// Count is the number of child views in this stub; Android's AdapterView takes its count
        /// from its adapter.
        /// </summary>
        public virtual int Count => ChildCount;

        /// <summary>
        /// The selection changes at once; its listeners hear of it later, from the UI thread's
        /// queue, as on Android.
        /// </summary>
        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            // The event is posted even when the position is unchanged; Android's AdapterView calls
            // its selection listener only when the selection differs from the one it last
            // reported.
            UiThread.Current.Post(_ => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position)), null);
        }

        /// <summary>
        /// A tap on row n.
        /// </summary>
        public virtual bool PerformItemClick(int position)
        {
            // This stub refuses a disabled view or an out-of-range position and returns true even
            // with no handler; Android's performItemClick checks neither and returns true only
            // when an item click listener is set.
            if (!Enabled || position < 0 || position >= Count)
                return false;
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
            return true;
        }
    }

    /// <summary>
    /// All rows are on the screen, so each change of the rows reports them all as visible, as a
    /// list reports its scroll state after a layout.
    /// </summary>
    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ScrollEventArgs> Scroll;

        protected void OnRowsChanged() => Scroll?.Invoke(this, new ScrollEventArgs(this, 0, Count, Count));

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                View = view;
                FirstVisibleItem = firstVisibleItem;
                VisibleItemCount = visibleItemCount;
                TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// A tap on a row of a spinner selects it.
    /// </summary>
    public class Spinner : AdapterView
    {
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool PerformItemClick(int position)
        {
            if (!Enabled || position < 0 || position >= Count)
                return false;
            SetSelection(position);
            return true;
        }
    }
}
