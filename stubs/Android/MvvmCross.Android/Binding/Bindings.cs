// Stand-in for MvvmCross's binding engine (MvvmCross.Binding.Bindings): a binding follows a source path
// ("Name", "Address.Street", "Errors['Server error']") on the data context through property-changed
// events, converts the value with a named converter and sets it on the target: an event ("Click"), a
// property registered with a target factory, or a property of that name. Text of an edit text and
// Checked of a compound button also flow back to the source. Also the "MvxBind" text parser.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; } = string.Empty;
        public string ConverterName { get; set; }
        public object ConverterParameter { get; set; }
        public MvxBindingMode Mode { get; set; }

        /// <summary>
        /// Parses an MvxBind attribute: "Text Name; Click SaveCommand; Visibility IsShown, Converter=Visibility".
        /// </summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            foreach (var part in SplitOutsideQuotes(text, ';'))
            {
                var clauses = SplitOutsideQuotes(part, ',').ToList();
                if (clauses.Count == 0)
                    continue;
                var head = clauses[0].Trim();
                var space = head.IndexOf(' ');
                var description = new MvxBindingDescription
                {
                    TargetName = space < 0 ? head : head.Substring(0, space),
                    SourcePath = space < 0 ? string.Empty : head.Substring(space + 1).Trim()
                };
                foreach (var clause in clauses.Skip(1))
                {
                    var pair = clause.Split(new[] { '=' }, 2);
                    var key = pair[0].Trim();
                    var value = pair.Length > 1 ? pair[1].Trim().Trim('\'', '"') : null;
                    // Only Converter, ConverterParameter and Mode are read here, and
                    // ConverterParameter stays a string. MvvmCross's binding parser also reads
                    // keys such as FallbackValue and turns number or boolean parameters into typed
                    // values.
                    if (key == "Converter")
                        description.ConverterName = value;
                    else if (key == "ConverterParameter")
                        description.ConverterParameter = value;
                    else if (key == "Mode")
                        description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value);
                }
                yield return description;
            }
        }

        private static IEnumerable<string> SplitOutsideQuotes(string text, char separator)
        {
            var start = 0;
            var quote = '\0';
            for (var i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && quote != '\0')
                {
                    if (text[i] == quote)
                        quote = '\0';
                    continue;
                }
                if (i < text.Length && (text[i] == '\'' || text[i] == '"'))
                {
                    quote = text[i];
                    continue;
                }
                if (i == text.Length || text[i] == separator)
                {
                    var piece = text.Substring(start, i - start);
                    if (!string.IsNullOrWhiteSpace(piece))
                        yield return piece.Trim();
                    start = i + 1;
                }
            }
        }

        internal static string PathOf(Expression expression)
        {
            var names = new List<string>();
            while (true)
            {
                if (expression is UnaryExpression unary)
                    expression = unary.Operand;
                else if (expression is MemberExpression member)
                {
                    names.Insert(0, member.Member.Name);
                    expression = member.Expression;
                }
                else
                    break;
            }
            return string.Join(".", names);
        }
    }

    public sealed class MvxFullBinding : IDisposable
    {
        private readonly object _target;
        private readonly MvxBindingDescription _description;
        private readonly List<(string Name, string Key)> _path;
        private readonly List<Action> _unsubscribe = new List<Action>();
        private readonly IMvxValueConverter _converter;
        private readonly Action<object> _setTarget;
        private object _source;
        private object _value;
        private bool _updatingTarget;

        public MvxFullBinding(object target, MvxBindingDescription description)
        {
            _target = target ?? throw new ArgumentNullException(nameof(target), $"Binding target for {description.TargetName} is null");
            _description = description;
            _path = ParsePath(description.SourcePath);
            if (description.ConverterName != null)
            {
                // A converter name that is not registered throws here. MvvmCross logs an error for
                // a missing named converter and binds without one.
                _converter = (Mvx.IoCProvider.CanResolve<IMvxValueConverterLookup>() ? Mvx.IoCProvider.Resolve<IMvxValueConverterLookup>().Find(description.ConverterName) : null)
                    ?? throw new InvalidOperationException($"Value converter '{description.ConverterName}' not found");
            }
            _setTarget = CreateTargetSetter();
        }

        public void SetSource(object source)
        {
            _source = source;
            Resubscribe();
            UpdateTarget();
        }

        public void Dispose()
        {
            foreach (var unsubscribe in _unsubscribe)
                unsubscribe();
            _unsubscribe.Clear();
        }

        private static List<(string Name, string Key)> ParsePath(string path)
        {
            var segments = new List<(string, string)>();
            foreach (Match match in Regex.Matches(path ?? string.Empty, @"([A-Za-z_][A-Za-z0-9_]*)|\[\s*(?:'([^']*)'|""([^""]*)""|([^\]]*))\s*\]"))
            {
                if (match.Groups[1].Success)
                    segments.Add((match.Groups[1].Value, null));
                else
                    segments.Add((null, match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Value.Trim()));
            }
            return segments;
        }

        private static object Step(object current, (string Name, string Key) segment)
        {
            if (current == null)
                return null;
            if (segment.Name != null)
                return current.GetType().GetProperty(segment.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy)?.GetValue(current);
            var indexer = current.GetType().GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1);
            if (indexer == null)
                return null;
            var keyType = indexer.GetIndexParameters()[0].ParameterType;
            return indexer.GetValue(current, new[] { keyType == typeof(string) ? segment.Key : Convert.ChangeType(segment.Key, keyType, CultureInfo.InvariantCulture) });
        }

        private void Resubscribe()
        {
            Dispose();
            var current = _source;
            foreach (var segment in _path)
            {
                if (current == null)
                    break;
                var expected = segment.Name ?? "Item[]";
                if (current is INotifyPropertyChanged notifier)
                {
                    PropertyChangedEventHandler handler = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == expected || (segment.Key != null && e.PropertyName.StartsWith("Item")))
                        {
                            Resubscribe();
                            UpdateTarget();
                        }
                    };
                    notifier.PropertyChanged += handler;
                    _unsubscribe.Add(() => notifier.PropertyChanged -= handler);
                }
                if (segment.Key != null && current is INotifyCollectionChanged collection)
                {
                    NotifyCollectionChangedEventHandler handler = (s, e) => UpdateTarget();
                    collection.CollectionChanged += handler;
                    _unsubscribe.Add(() => collection.CollectionChanged -= handler);
                }
                current = Step(current, segment);
            }
        }

        private object ReadSource()
        {
            var current = _source;
            foreach (var segment in _path)
                current = Step(current, segment);
            return current;
        }

        private void UpdateTarget()
        {
            var value = ReadSource();
            if (_converter != null)
                value = _converter.Convert(value, typeof(object), _description.ConverterParameter, CultureInfo.CurrentUICulture);
            _value = value;
            _updatingTarget = true;
            try
            {
                _setTarget(value);
            }
            finally
            {
                _updatingTarget = false;
            }
        }

        /// <summary>
        /// A value coming back from the target (typing, checking) is set on the source path's end.
        /// </summary>
        private void UpdateSource(object value)
        {
            if (_updatingTarget || _path.Count == 0)
                return;
            if (_converter != null)
                value = _converter.ConvertBack(value, typeof(object), _description.ConverterParameter, CultureInfo.CurrentUICulture);
            var owner = _source;
            foreach (var segment in _path.Take(_path.Count - 1))
                owner = Step(owner, segment);
            var last = _path[_path.Count - 1];
            var property = owner?.GetType().GetProperty(last.Name ?? "Item");
            if (property == null || !property.CanWrite)
                return;
            var converted = ConvertTo(value, property.PropertyType);
            if (last.Name != null)
                property.SetValue(owner, converted);
            else
                property.SetValue(owner, converted, new object[] { last.Key });
        }

        private Action<object> CreateTargetSetter()
        {
            var name = _description.TargetName;
            var registry = Mvx.IoCProvider.CanResolve<IMvxTargetBindingFactoryRegistry>() ? Mvx.IoCProvider.Resolve<IMvxTargetBindingFactoryRegistry>() : null;
            var custom = registry?.Create(_target, name);
            // A registered target binding is only ever set from the source here. Its DefaultMode
            // is not read and nothing flows back to the source. MvvmCross uses a target binding's
            // mode and its value-changed event for two-way bindings.
            if (custom != null)
                return custom.SetValue;

            if (name == "Click" && _target is View view)
            {
                // CanExecute is checked only on each tap and never sets the view's Enabled state.
                // MvvmCross's click binding enables or disables the view as the command's
                // CanExecuteChanged fires.
                view.Click += (s, e) =>
                {
                    if (_value is ICommand command && command.CanExecute(null))
                        command.Execute(null);
                };
                return value => { };
            }

            var targetProperty = _target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.Name == name && p.CanWrite).OrderBy(p => p.DeclaringType == _target.GetType() ? 0 : 1).FirstOrDefault()
                ?? throw new InvalidOperationException($"Binding target {_target.GetType().Name} has no property {name}");

            // Only these two targets default to two-way here. MvvmCross has further two-way
            // defaults, such as a seek bar's Progress.
            var twoWay = _description.Mode == MvxBindingMode.TwoWay
                || (_description.Mode == MvxBindingMode.Default && ((_target is EditText && name == "Text") || (_target is CompoundButton && name == "Checked")));
            if (twoWay && _target is EditText editText && name == "Text")
                editText.TextChanged += (s, e) => UpdateSource(e.Text);
            else if (twoWay && _target is CompoundButton compoundButton && name == "Checked")
                compoundButton.CheckedChange += (s, e) => UpdateSource(e.IsChecked);

            return value => targetProperty.SetValue(_target, ConvertTo(value, targetProperty.PropertyType));
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (type == typeof(string))
                return value?.ToString() ?? string.Empty;
            if (type == typeof(ViewStates) && value is bool visible)
                return visible ? ViewStates.Visible : ViewStates.Gone;
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(bool))
                return true;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text && string.IsNullOrWhiteSpace(text) && underlying.IsValueType)
                return Nullable.GetUnderlyingType(type) != null ? null : Activator.CreateInstance(underlying);
            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }
    }
}
