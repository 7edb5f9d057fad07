/*
 * Builds control bindings through a chain of small objects. Using gives a BindingUsing, Bind fixes
 * the control, and To fixes the source and its lambda. BindingSpecification then collects For,
 * ForCharacteristic and Invert until Apply turns them into one IBinder.BindProperty call or a set
 * of bindings from a registered builder. Apply picks, in order: an explicit target property, then
 * a custom IBindingFunctionBuilder from the app container, then an applier chosen by
 * characteristic, which by default follows from the control type and the value type. Values are
 * read through the compiled source lambda, with a null step in the chain read as null and bools
 * optionally negated.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>
    /// Fluent control bindings of a view: Using&lt;TControl, TSource&gt;().Bind(control).To(source,
    /// vm =&gt; vm.Property)[.For(c =&gt; c.Property) | .ForCharacteristic(..)][.Invert()].Apply().
    /// Without a source the view's own view model is bound. Without For, the control's registered
    /// IBindingFunctionBuilder decides; else the value decides: a command runs on the control's
    /// click (and enables it), a bool shows or hides the control, a text goes to a TextView,
    /// anything else to the control's SetUp(value) method.
    /// </summary>
    public class BindingBuilder
    {
        private readonly IBinder _binder;
        /// <summary>
        /// Yields the view's view model when To is called without a source. A null factory is
        /// replaced by one that returns null, which makes such a To fail.
        /// </summary>
        private readonly Func<object> _defaultSource;

        public BindingBuilder(IBinder binder, Func<object> defaultSource)
        {
            _binder = binder ?? throw new ArgumentNullException(nameof(binder));
            _defaultSource = defaultSource ?? (() => null);
        }

        public IBinder Binder => _binder;

        public BindingUsing<TControl, TSource> Using<TControl, TSource>() => new BindingUsing<TControl, TSource>(this);

        /// <summary>
        /// Evaluated on every read, so To gets whatever view model is current at that moment.
        /// </summary>
        internal object DefaultSource => _defaultSource();

        public class BindingUsing<TControl, TSource>
        {
            private readonly BindingBuilder _builder;

            internal BindingUsing(BindingBuilder builder) => _builder = builder;

            public BindingTarget<TControl, TSource> Bind(TControl control) => new BindingTarget<TControl, TSource>(_builder, control);
        }

        public class BindingTarget<TControl, TSource>
        {
            private readonly BindingBuilder _builder;
            private readonly TControl _control;

            internal BindingTarget(BindingBuilder builder, TControl control)
            {
                _builder = builder;
                _control = control;
            }

            public BindingSpecification<TControl, TSource, TProperty> To<TProperty>(Expression<Func<TSource, TProperty>> sourcePropertyExpression)
            {
                var source = _builder.DefaultSource;
                // A null view model, or one of another type, fails here rather than when the
                // binding is applied.
                if (!(source is TSource typed))
                    throw new BindingException("The view's view model is not a " + typeof(TSource).Name);
                return To(typed, sourcePropertyExpression);
            }

            public BindingSpecification<TControl, TSource, TProperty> To<TProperty>(TSource source, Expression<Func<TSource, TProperty>> sourcePropertyExpression)
                => new BindingSpecification<TControl, TSource, TProperty>(_builder, _control, source, sourcePropertyExpression);
        }

        public class BindingSpecification<TControl, TSource, TProperty>
        {
            private readonly BindingBuilder _builder;
            private readonly TControl _control;
            private readonly TSource _source;
            private readonly Expression<Func<TSource, TProperty>> _sourceExpression;
            private LambdaExpression _targetExpression;
            private BoundCharacteristic _characteristic = BoundCharacteristic.Default;
            private bool _invert;

            internal BindingSpecification(BindingBuilder builder, TControl control, TSource source, Expression<Func<TSource, TProperty>> sourceExpression)
            {
                _builder = builder;
                _control = control;
                _source = source;
                _sourceExpression = sourceExpression ?? throw new ArgumentNullException(nameof(sourceExpression));
            }

            /// <summary>
            /// TTarget need not equal TProperty, because the setter converts each value with
            /// ConvertValue, for example a bool into a ViewStates for Visibility. An explicit
            /// target skips both the custom builders and the characteristic.
            /// </summary>
            public BindingSpecification<TControl, TSource, TProperty> For<TTarget>(Expression<Func<TControl, TTarget>> targetPropertyExpression)
            {
                _targetExpression = targetPropertyExpression;
                return this;
            }

            /// <summary>
            /// Forcing any characteristic other than Default also skips the custom builders in
            /// Apply.
            /// </summary>
            public BindingSpecification<TControl, TSource, TProperty> ForCharacteristic(BoundCharacteristic characteristic)
            {
                _characteristic = characteristic;
                return this;
            }

            /// <summary>A bool value is used negated.</summary>
            public BindingSpecification<TControl, TSource, TProperty> Invert()
            {
                // Toggles, so two calls cancel each other out. While the flag is set, Apply also
                // skips the custom builders.
                _invert = !_invert;
                return this;
            }

            public IDisposable Apply()
            {
                if (_control == null)
                    throw new BindingException("No control to bind " + _sourceExpression + " to");
                var binder = _builder._binder;
                var read = _sourceExpression.Compile();
                var name = BindingExpressions.GetWatchedPropertyName(_sourceExpression);
                // Runs on each change. A NullReferenceException anywhere in the chain reads as
                // null, and Invert negates only bool values, leaving other values as read.
                Func<object> readValue = () =>
                {
                    object value;
                    try { value = read(_source); }
                    catch (NullReferenceException) { value = null; }
                    return _invert && value is bool b ? !b : value;
                };

                if (_targetExpression != null)
                {
                    var setter = BindingExpressions.CreateSetter<TControl>(_targetExpression);
                    return binder.BindProperty(_source, name, readValue, value => setter(_control, value));
                }

                // The custom builders are tried only with no characteristic and no Invert. A
                // builder that is found replaces the whole default path, and null falls through to
                // it.
                if (_characteristic == BoundCharacteristic.Default && !_invert)
                {
                    var custom = FindCustomBuilder();
                    if (custom != null)
                        return custom;
                }

                // readValue is passed on as well, so an edit text can compare what is typed with
                // the current source value.
                return binder.BindProperty(_source, name, readValue, CreateApplier(_characteristic, readValue));
            }

            /// <summary>An IBindingFunctionBuilder registered for the control's type (or a base type).</summary>
            private IDisposable FindCustomBuilder()
            {
                var container = AppContainerProxy.Instance;
                // Value-type sources never use a custom builder.
                if (!typeof(TSource).IsClass)
                    return null;
                // Walks from the control's runtime type up through its base classes, stopping
                // before object. The first registered builder wins, so when an EditText is bound,
                // a builder registered for EditText takes precedence over one for TextView.
                for (var type = _control.GetType(); type != null && type != typeof(object); type = type.BaseType)
                {
                    var builderType = typeof(IBindingFunctionBuilder<>).MakeGenericType(type);
                    if (!container.IsRegistered(builderType))
                        continue;
                    var functionBuilder = container.GetInstance(builderType);
                    var requestType = typeof(BindingRequest<,>).MakeGenericType(type, typeof(TSource));
                    var request = Activator.CreateInstance(requestType);
                    requestType.GetProperty(nameof(BindingRequest<object, object>.UIControl)).SetValue(request, _control);
                    requestType.GetProperty(nameof(BindingRequest<object, object>.BindTo)).SetValue(request, _source);
                    // The source lambda is rebuilt to return object, boxing value types, so that
                    // it fits BindToExpression.
                    requestType.GetProperty(nameof(BindingRequest<object, object>.BindToExpression)).SetValue(request,
                        Expression.Lambda<Func<TSource, object>>(Expression.Convert(_sourceExpression.Body, typeof(object)), _sourceExpression.Parameters));
                    requestType.GetProperty(nameof(BindingRequest<object, object>.Characteristic)).SetValue(request, _characteristic);
                    // CreateBindingFunctions is generic in the source type, so it is closed over
                    // TSource before it is invoked.
                    var create = builderType.GetMethod(nameof(IBindingFunctionBuilder<object>.CreateBindingFunctions)).MakeGenericMethod(typeof(TSource));
                    System.Collections.Generic.IList<Func<IBinder, IDisposable>> functions;
                    try
                    {
                        functions = (System.Collections.Generic.IList<Func<IBinder, IDisposable>>)create.Invoke(functionBuilder, new[] { request });
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        // Rethrows the builder's own exception with its stack trace, in place of
                        // the reflection wrapper.
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        throw;
                    }
                    // Each function runs against the binder now, and their disposables are
                    // released together.
                    var bindings = functions.Select(f => f(_builder._binder)).ToList();
                    return new CompositeDisposable(bindings);
                }
                return null;
            }

            private Action<object> CreateApplier(BoundCharacteristic characteristic, Func<object> readValue)
            {
                var control = (object)_control;
                var valueType = typeof(TProperty);
                // Default is resolved from the control and value types. If it stays Default, the
                // switch matches nothing and the SetUp and property search below runs.
                if (characteristic == BoundCharacteristic.Default)
                    characteristic = DefaultCharacteristic(control, valueType);

                switch (characteristic)
                {
                    case BoundCharacteristic.Click:
                        return CommandApplier(control);
                    case BoundCharacteristic.Visibility:
                        // Anything but true, including null from a broken chain, hides the control
                        // with Gone, which also frees its layout space.
                        return value => ((View)control).Visibility = value is bool visible && visible ? ViewStates.Visible : ViewStates.Gone;
                    case BoundCharacteristic.Enabled:
                        return value => ((View)control).Enabled = value is bool enabled && enabled;
                    case BoundCharacteristic.Checked:
                        return value => ((CompoundButton)control).Checked = value is bool isChecked && isChecked;
                    case BoundCharacteristic.Text:
                        // As MvvmCross binds an edit text's text: both ways, what is typed goes back
                        // to a writable source property.
                        if (control is EditText editText && BindingExpressions.GetPropertyInfo(_sourceExpression)?.CanWrite == true)
                        {
                            var writeBack = BindingExpressions.CreateSetter<TSource>(_sourceExpression);
                            editText.TextChanged += (s, e) =>
                            {
                                // TextChanged also fires when the source value is written into the
                                // text, and this comparison keeps that text from being written
                                // back. For an int property showing 42, the boxed 42 never equals
                                // the text 42, so the text is written back and the setter converts
                                // it to an int.
                                if (!Equals(readValue(), editText.Text))
                                    writeBack(_source, editText.Text);
                            };
                        }
                        // A null value clears the text, and any other value shows by ToString.
                        return value => ((TextView)control).Text = value?.ToString();
                }

                // A property of the value's type on the control (e.g. ViewPager2.CurrentItem for an
                // int), else its SetUp(value) method.
                var setUp = control.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == "SetUp" && m.GetParameters().Length >= 1
                                         && m.GetParameters()[0].ParameterType.IsAssignableFrom(valueType)
                                         && m.GetParameters().Skip(1).All(p => p.IsOptional));
                // A matching SetUp method is tried before any property. Its first parameter must
                // accept the value's declared type, and any further parameters must be optional.
                if (setUp != null)
                {
                    var parameterCount = setUp.GetParameters().Length;
                    return value =>
                    {
                        // Type.Missing in the optional slots makes reflection use their declared
                        // defaults, so SetUp(items, animate = true) gets [value, Missing].
                        var arguments = new object[parameterCount];
                        arguments[0] = value;
                        for (var i = 1; i < parameterCount; i++)
                            arguments[i] = Type.Missing;
                        setUp.Invoke(control, arguments);
                    };
                }
                // With no SetUp, the search looks for a writable, non-indexed property of exactly
                // the value's type, preferring one named CurrentItem or Value.
                var property = control.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanWrite && p.PropertyType == valueType && p.GetIndexParameters().Length == 0)
                    .OrderBy(p => p.Name == "CurrentItem" || p.Name == "Value" ? 0 : 1)
                    .FirstOrDefault();
                // A string value only goes to a property named CurrentItem or Value, so no other
                // string property on the control is picked by type alone. An int bound to a
                // ViewPager2 goes to CurrentItem.
                if (property != null && (property.Name == "CurrentItem" || property.Name == "Value" || valueType != typeof(string)))
                    return value => property.SetValue(control, BindingExpressions.ConvertValue(value, property.PropertyType));
                // Reached when no characteristic, SetUp method or property fits the pair.
                throw new BindingException("Cannot determine how to bind " + control.GetType().Name + " to " + valueType.Name + " (" + _sourceExpression + ")");
            }

            private static BoundCharacteristic DefaultCharacteristic(object control, Type valueType)
            {
                // The checks run in this order. A command on a View means Click. A bool means
                // Checked on a CompoundButton such as a CheckBox, and Visibility on any other
                // View. A string, primitive or decimal on a TextView means Text, so an int shows
                // as its digits, while a nullable int is not primitive and gets Default.
                if (typeof(ICommand).IsAssignableFrom(valueType) && control is View)
                    return BoundCharacteristic.Click;
                if (valueType == typeof(bool) && control is View)
                    return control is CompoundButton ? BoundCharacteristic.Checked : BoundCharacteristic.Visibility;
                if (control is TextView && (valueType == typeof(string) || valueType.IsPrimitive || valueType == typeof(decimal)))
                    return BoundCharacteristic.Text;
                return BoundCharacteristic.Default;
            }

            /// <summary>The control runs the current command when clicked and is enabled while it can run.</summary>
            private static Action<object> CommandApplier(object control)
            {
                var view = (View)control;
                // The command currently bound. The click handler and the CanExecuteChanged handler
                // both read it, so a new command takes effect without reattaching the click
                // handler.
                ICommand current = null;
                // CanExecuteChanged can be raised on any thread, so the enabled state is set
                // through UiThread.Run.
                EventHandler canExecuteChanged = (s, e) => Views.Droid.UiThread.Run(() => view.Enabled = current?.CanExecute(null) ?? false);
                view.Click += (s, e) =>
                {
                    var command = current;
                    // Rechecked on each click, so a command that has just become unable to run
                    // does nothing.
                    if (command == null || !command.CanExecute(null))
                        return;
                    // Async commands are not awaited. Only a faulted task is reported, on standard
                    // error, with its innermost exception.
                    if (command is IAsyncCommand asyncCommand)
                        asyncCommand.ExecuteAsync().ContinueWith(t => Console.Error.WriteLine("Bellalin: command failed: " + t.Exception?.GetBaseException()),
                            System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
                    else
                        command.Execute(null);
                };
                return value =>
                {
                    // The handler moves from the old command to the new one, so the old command no
                    // longer toggles the view.
                    if (current != null)
                        current.CanExecuteChanged -= canExecuteChanged;
                    current = value as ICommand;
                    if (current != null)
                        current.CanExecuteChanged += canExecuteChanged;
                    // No command, or a value that is not an ICommand, disables the view.
                    view.Enabled = current?.CanExecute(null) ?? false;
                };
            }
        }

        private sealed class CompositeDisposable : IDisposable
        {
            private readonly System.Collections.Generic.IList<IDisposable> _items;

            public CompositeDisposable(System.Collections.Generic.IList<IDisposable> items) => _items = items;

            public void Dispose()
            {
                // Null entries from a binding function are skipped, and items are disposed in list
                // order.
                foreach (var item in _items)
                    item?.Dispose();
            }
        }
    }
}
