/*
 * Connects source properties and events to actions, and keeps every live binding in one list so
 * that Dispose can tear them all down. The property bindings shown here end in BindProperty. It
 * wraps a read and an apply delegate in a PropertyBinding that listens to PropertyChanged for one
 * watched name, applies the current value at once and reapplies on each matching change.
 * BindEventToAction instead compiles a handler of the event's delegate type and keeps an
 * EventBinding that detaches it. While the binder is live, the bind methods return a
 * RemovingDisposable that drops its binding from the list and disposes it. After Dispose, new
 * bindings are neither kept nor started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Bellalin.Mobile.Views.Droid;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>
    /// The binding engine behind IBinder. A source that does not notify changes is read once.
    /// Changes raised on another thread are applied on the main thread.
    /// </summary>
    public class Binder : IBinder
    {
        /// <summary>
        /// Locked on itself by every method that touches it. It holds the raw bindings, not the
        /// RemovingDisposable wrappers handed to callers.
        /// </summary>
        private readonly List<IDisposable> _bindings = new List<IDisposable>();
        /// <summary>
        /// Set once by Dispose and read under the same lock. From then on, new property bindings
        /// are returned unstarted and new event bindings are detached at once.
        /// </summary>
        private bool _disposed;

        public IDisposable BindPropertyToAction<TSource, TProperty>(PropertyToActionBindingDescription<TSource, TProperty> description)
        {
            if (description == null) throw new ArgumentNullException(nameof(description));
            if (description.Action == null) throw new BindingException("The binding has no action");
            // Kept as object for the PropertyChanged subscription. A source that does not
            // implement INotifyPropertyChanged is read only once.
            object source = description.SourceObject;
            if (description.SourcePropertyExpression != null)
            {
                // The compiled lambda reads the value. The watched name is the first member read
                // on the parameter, so vm => vm.Address.City is refreshed when Address changes,
                // not when City changes on the address.
                var read = description.SourcePropertyExpression.Compile();
                var name = BindingExpressions.GetWatchedPropertyName(description.SourcePropertyExpression);
                // The value comes straight from the lambda as a boxed TProperty, so the cast back
                // to TProperty does not need a conversion.
                return BindProperty(source, name, () => ReadOrDefault(read, description.SourceObject),
                    value => description.Action(value == null ? default : (TProperty)value));
            }
            if (description.SourcePropertyInfo != null)
            {
                // On the reflection path a null source reads as null, and ConvertValue adapts each
                // value to TProperty: for example null becomes 0 for an int, and an int becomes
                // its text for a string.
                var property = description.SourcePropertyInfo;
                return BindProperty(source, property.Name, () => source == null ? null : property.GetValue(source),
                    value => description.Action((TProperty)BindingExpressions.ConvertValue(value, typeof(TProperty))));
            }
            // Reached only when the description has neither a lambda nor a PropertyInfo.
            throw new BindingException("The binding names no source property");
        }

        public IDisposable BindPropertyToAction<TSource, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> sourcePropertyExpression, Action<TProperty> action)
            => BindPropertyToAction(new PropertyToActionBindingDescription<TSource, TProperty>
            {
                SourceObject = sourceObject,
                SourcePropertyExpression = sourcePropertyExpression,
                Action = action
            });

        public PropertyToActionBindingBuilder<TSource, TProperty> BindPropertyToAction<TSource, TProperty>()
            => new PropertyToActionBindingBuilder<TSource, TProperty>(this);

        public IDisposable BindPropertyToProperty<TSource, TDestination, TProperty>(PropertyToPropertyBindingDescription<TSource, TDestination, TProperty> description)
        {
            if (description == null) throw new ArgumentNullException(nameof(description));
            if (description.SourcePropertyExpression == null || description.DestinationPropertyExpression == null)
                throw new BindingException("A property binding needs a source and a destination property");
            // The setter evaluates the owner part of the destination lambda on each change. For v
            // => v.Label.Text it writes Text on whatever Label is at that moment, while the
            // destination object itself is fixed here.
            var setter = BindingExpressions.CreateSetter<TDestination>(description.DestinationPropertyExpression);
            var destination = description.DestinationObject;
            // Reuses the action binding, so the same watched-name and null-read rules apply to
            // property-to-property bindings.
            return BindPropertyToAction(new PropertyToActionBindingDescription<TSource, TProperty>
            {
                SourceObject = description.SourceObject,
                SourcePropertyExpression = description.SourcePropertyExpression,
                Action = value => setter(destination, value)
            });
        }

        public IDisposable BindPropertyToProperty<TSource, TDestination, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> sourcePropertyExpression,
            TDestination destinationObject, Expression<Func<TDestination, TProperty>> destinationPropertyExpression)
            => BindPropertyToProperty(new PropertyToPropertyBindingDescription<TSource, TDestination, TProperty>
            {
                SourceObject = sourceObject,
                SourcePropertyExpression = sourcePropertyExpression,
                DestinationObject = destinationObject,
                DestinationPropertyExpression = destinationPropertyExpression
            });

        public IDisposable BindProperty(object sourceObject, string propertyName, Func<object> readValue, Action<object> onChanged)
        {
            if (readValue == null) throw new ArgumentNullException(nameof(readValue));
            if (onChanged == null) throw new ArgumentNullException(nameof(onChanged));
            // A source that does not implement INotifyPropertyChanged arrives as null here, so the
            // binding only applies its first value.
            var binding = new PropertyBinding(sourceObject as INotifyPropertyChanged, propertyName, readValue, onChanged);
            lock (_bindings)
            {
                // A binder that is already disposed hands back the bare binding without starting
                // it, so the action never runs and nothing subscribes.
                if (_disposed)
                    return binding;
                _bindings.Add(binding);
            }
            // Started after the lock is released, so the first value is read and applied
            // synchronously on the caller's thread without holding the lock.
            binding.Start();
            // Disposing the returned wrapper also removes the binding from the list, so Dispose
            // will not touch it again.
            return new RemovingDisposable(this, binding);
        }

        public IDisposable BindEventToAction(EventToActionBindingDescription description)
        {
            if (description == null) throw new ArgumentNullException(nameof(description));
            if (description.SourceObject == null) throw new BindingException("The event binding has no source");
            if (description.Action == null) throw new BindingException("The event binding has no action");
            var source = description.SourceObject;
            // Only public instance events are found. A null name is looked up as an empty name and
            // so ends in a BindingException.
            var eventInfo = source.GetType().GetEvent(description.EventName ?? string.Empty, BindingFlags.Instance | BindingFlags.Public)
                ?? throw new BindingException(source.GetType().Name + " has no event " + description.EventName);

            // A handler of the event's own delegate type that ignores its arguments and runs the action.
            var invoke = eventInfo.EventHandlerType.GetMethod("Invoke");
            // Builds one expression parameter per parameter of the delegate's Invoke, for example
            // sender and e for EventHandler, so the lambda matches the event's signature.
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var action = description.Action;
            Expression body = Expression.Invoke(Expression.Constant(action));
            // For a delegate that returns a value, the handler yields that type's default after
            // running the action, for example false for a bool-returning handler.
            if (invoke.ReturnType != typeof(void))
                body = Expression.Block(body, Expression.Default(invoke.ReturnType));
            var handler = Expression.Lambda(eventInfo.EventHandlerType, body, parameters).Compile();

            // The handler is attached before the disposed check. If the binder is already
            // disposed, it is detached again below and the returned binding does nothing.
            eventInfo.AddEventHandler(source, handler);
            var binding = new EventBinding(() => eventInfo.RemoveEventHandler(source, handler));
            lock (_bindings)
            {
                if (_disposed)
                {
                    binding.Dispose();
                    return binding;
                }
                _bindings.Add(binding);
            }
            return new RemovingDisposable(this, binding);
        }

        public void Dispose()
        {
            // The list is copied and cleared under the lock but disposed outside it, so no
            // binding's teardown runs while the lock is held. A wrapper disposed later finds
            // nothing left to remove.
            List<IDisposable> bindings;
            lock (_bindings)
            {
                _disposed = true;
                bindings = new List<IDisposable>(_bindings);
                _bindings.Clear();
            }
            foreach (var binding in bindings)
                binding.Dispose();
        }

        /// <summary>
        /// Reads through the compiled lambda. A NullReferenceException, from a null source or a
        /// null step in the chain, yields a boxed default(TProperty) instead, for example 0 for an
        /// int.
        /// </summary>
        private static object ReadOrDefault<TSource, TProperty>(Func<TSource, TProperty> read, TSource source)
        {
            try
            {
                return read(source);
            }
            catch (NullReferenceException)
            {
                // vm => vm.A.B while A is null reads as no value.
                return default(TProperty);
            }
        }

        private sealed class EventBinding : IDisposable
        {
            private Action _remove;

            public EventBinding(Action remove) => _remove = remove;

            public void Dispose()
            {
                // Swapping the remover out atomically runs it at most once, even when
                // Binder.Dispose and a caller's wrapper both dispose the same binding.
                var remove = System.Threading.Interlocked.Exchange(ref _remove, null);
                remove?.Invoke();
            }
        }

        private sealed class RemovingDisposable : IDisposable
        {
            private readonly Binder _owner;
            private readonly IDisposable _binding;

            public RemovingDisposable(Binder owner, IDisposable binding)
            {
                _owner = owner;
                _binding = binding;
            }

            public void Dispose()
            {
                // Removes under the owner's lock and disposes after it. For a binding already
                // cleared by Binder.Dispose, Remove finds nothing and only the dispose runs.
                lock (_owner._bindings)
                    _owner._bindings.Remove(_binding);
                _binding.Dispose();
            }
        }

        /// <summary>
        /// Holds one source subscription and one read/apply pair. Its disposed flag is volatile
        /// because Apply can be queued to the main thread and run after Dispose was called on
        /// another thread.
        /// </summary>
        private sealed class PropertyBinding : IDisposable
        {
            private readonly INotifyPropertyChanged _source;
            private readonly string _propertyName;
            private readonly Func<object> _read;
            private readonly Action<object> _apply;
            private volatile bool _disposed;

            public PropertyBinding(INotifyPropertyChanged source, string propertyName, Func<object> read, Action<object> apply)
            {
                _source = source;
                _propertyName = propertyName;
                _read = read;
                _apply = apply;
            }

            public void Start()
            {
                // Subscribes before the first Apply, so a change raised right after the first read
                // still triggers a reapply.
                if (_source != null)
                    _source.PropertyChanged += OnPropertyChanged;
                Apply();
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // A null or empty name means all properties changed, so it reapplies as well. Any
                // other name must equal the watched name exactly.
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _propertyName)
                    UiThread.Run(Apply);
            }

            /// <summary>
            /// A target that cannot take a value (e.g. a view that expects a list while the view
            /// model has none yet) is logged and keeps its state, as MvvmCross does; the next
            /// change is applied again.
            /// </summary>
            private void Apply()
            {
                // Stops an Apply that was queued to the main thread before Dispose ran.
                if (_disposed)
                    return;
                try
                {
                    // Read and apply share one try, so a failure in either is logged and leaves
                    // the target as it was.
                    _apply(_read());
                }
                catch (Exception e)
                {
                    Bellalin.Mobile.Application.Support.Logging.Logger.Log("Binding of " + _propertyName + " not applied", e);
                }
            }

            public void Dispose()
            {
                // The flag is set before unsubscribing, so an Apply already on its way to the main
                // thread does nothing.
                _disposed = true;
                if (_source != null)
                    _source.PropertyChanged -= OnPropertyChanged;
            }
        }
    }
}
