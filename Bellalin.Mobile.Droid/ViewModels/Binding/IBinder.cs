using System;
using System.Linq.Expressions;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>
    /// Keeps a view's bindings: each one applies the current value at once and again after every
    /// change of the source property (INotifyPropertyChanged), on the main thread. The returned
    /// IDisposable ends one binding; disposing the binder ends them all.
    /// </summary>
    public interface IBinder : IDisposable
    {
        IDisposable BindPropertyToAction<TSource, TProperty>(PropertyToActionBindingDescription<TSource, TProperty> description);

        IDisposable BindPropertyToAction<TSource, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> sourcePropertyExpression, Action<TProperty> action);

        PropertyToActionBindingBuilder<TSource, TProperty> BindPropertyToAction<TSource, TProperty>();

        IDisposable BindPropertyToProperty<TSource, TDestination, TProperty>(PropertyToPropertyBindingDescription<TSource, TDestination, TProperty> description);

        IDisposable BindPropertyToProperty<TSource, TDestination, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> sourcePropertyExpression,
            TDestination destinationObject, Expression<Func<TDestination, TProperty>> destinationPropertyExpression);

        /// <summary>Runs the description's action whenever its source raises the named event (until disposed).</summary>
        IDisposable BindEventToAction(EventToActionBindingDescription description);

        /// <summary>Runs onChanged with the source's current value at once and after each change of the named property.</summary>
        IDisposable BindProperty(object sourceObject, string propertyName, Func<object> readValue, Action<object> onChanged);
    }
}
