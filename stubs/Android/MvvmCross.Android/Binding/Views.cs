// Stand-in for MvvmCross's bindable Android views: MvxListView and MvxSpinner
// (MvvmCross.Platforms.Android.Binding.Views) and MvxSwipeRefreshLayout (MvvmCross.DroidX). A list makes
// one row from its item template for each item of ItemsSource, bound to that item, and follows the
// collection's changes; a tap on a row runs ItemClick with the item, a pick in a spinner runs
// HandleItemSelected with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Host;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    internal sealed class MvxRows
    {
        private readonly AdapterView _owner;
        private readonly int _templateId;
        private readonly List<object> _items = new List<object>();
        private readonly Action _rowsChanged;
        private IEnumerable _itemsSource;

        public MvxRows(AdapterView owner, IAttributeSet attrs, string templateAttribute, Action rowsChanged = null)
        {
            _rowsChanged = rowsChanged;
            _owner = owner;
            var template = (attrs as XmlAttributeSet)?.Get(templateAttribute) ?? (attrs as XmlAttributeSet)?.Get("MvxItemTemplate");
            _templateId = template == null ? 0 : ResourceTable.Current.IdOf("layout", template.Substring(template.IndexOf('/') + 1));
        }

        public IReadOnlyList<object> Items => _items;

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                    return;
                if (_itemsSource is INotifyCollectionChanged old)
                    old.CollectionChanged -= OnCollectionChanged;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged changing)
                    changing.CollectionChanged += OnCollectionChanged;
                Rebuild();
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        /// <summary>
        /// Any collection change removes, re-inflates and rebinds every row here. MvvmCross's list
        /// adapter creates and reuses row views as they are shown.
        /// </summary>
        private void Rebuild()
        {
            _owner.RemoveAllViews();
            _items.Clear();
            if (_itemsSource == null)
                return;
            foreach (var item in _itemsSource)
            {
                _items.Add(item);
                var row = _templateId == 0
                    ? new TextView(_owner.Context) { Text = item?.ToString() }
                    : MvvmCross.Platforms.Android.Binding.BindingContext.MvxBindingContextOwnerExtensions.BindingInflate(new MvxBindingContext(item), _owner.Context, _templateId, null);
                _owner.AddView(row);
            }
            _rowsChanged?.Invoke();
        }
    }

    public class MvxListView : ListView
    {
        private readonly MvxRows _rows;

        public MvxListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _rows = new MvxRows(this, attrs, "MvxItemTemplate", OnRowsChanged);
            base.ItemClick += (s, e) =>
            {
                var item = _rows.Items[e.Position];
                if (ItemClick != null && ItemClick.CanExecute(item))
                    ItemClick.Execute(item);
            };
        }

        public IEnumerable ItemsSource
        {
            get => _rows.ItemsSource;
            set => _rows.ItemsSource = value;
        }

        public new ICommand ItemClick { get; set; }

        public override int Count => _rows.Items.Count;
    }

    public class MvxSpinner : Spinner
    {
        private readonly MvxRows _rows;

        public MvxSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // One template serves every row here: the drop-down one if set, else MvxItemTemplate.
            // MvvmCross's spinner uses MvxItemTemplate for the shown item and
            // MvxDropDownItemTemplate for the drop-down list.
            _rows = new MvxRows(this, attrs, "MvxDropDownItemTemplate");
            ItemSelected += (s, e) =>
            {
                var item = e.Position >= 0 && e.Position < _rows.Items.Count ? _rows.Items[e.Position] : null;
                SelectedItem = item;
                if (HandleItemSelected != null && HandleItemSelected.CanExecute(item))
                    HandleItemSelected.Execute(item);
            };
        }

        public IEnumerable ItemsSource
        {
            get => _rows.ItemsSource;
            set
            {
                _rows.ItemsSource = value;
                if (_rows.Items.Count > 0 && SelectedItemPosition < 0)
                    SetSelection(0);
            }
        }

        public ICommand HandleItemSelected { get; set; }

        public object SelectedItem { get; private set; }

        public override int Count => _rows.Items.Count;
    }
}

namespace MvvmCross.DroidX
{
    public class MvxSwipeRefreshLayout : AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ICommand RefreshCommand { get; set; }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            if (RefreshCommand != null && RefreshCommand.CanExecute(null))
                RefreshCommand.Execute(null);
        }
    }
}
