using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>
    /// Runs Action with the value of a source property, at once and after each change of it. The
    /// property is given either as SourcePropertyExpression or as SourcePropertyInfo.
    /// </summary>
    public class PropertyToActionBindingDescription<TSource, TProperty>
    {
        public TSource SourceObject { get; set; }

        public Expression<Func<TSource, TProperty>> SourcePropertyExpression { get; set; }

        public PropertyInfo SourcePropertyInfo { get; set; }

        public Action<TProperty> Action { get; set; }
    }

    /// <summary>Copies a source property to a destination property, at once and after each change.</summary>
    public class PropertyToPropertyBindingDescription<TSource, TDestination, TProperty>
    {
        public TSource SourceObject { get; set; }

        public Expression<Func<TSource, TProperty>> SourcePropertyExpression { get; set; }

        public TDestination DestinationObject { get; set; }

        public Expression<Func<TDestination, TProperty>> DestinationPropertyExpression { get; set; }
    }

    /// <summary>Fluent form of a PropertyToActionBindingDescription (IBinder.BindPropertyToAction&lt;TSource, TProperty&gt;()).</summary>
    public class PropertyToActionBindingBuilder<TSource, TProperty>
    {
        private readonly IBinder _binder;
        private readonly PropertyToActionBindingDescription<TSource, TProperty> _description = new PropertyToActionBindingDescription<TSource, TProperty>();

        public PropertyToActionBindingBuilder(IBinder binder)
        {
            _binder = binder ?? throw new ArgumentNullException(nameof(binder));
        }

        public PropertyToActionBindingBuilder<TSource, TProperty> SourceObject(TSource sourceObject)
        {
            _description.SourceObject = sourceObject;
            return this;
        }

        public PropertyToActionBindingBuilder<TSource, TProperty> SourcePropertyExpression(Expression<Func<TSource, TProperty>> expression)
        {
            _description.SourcePropertyExpression = expression;
            return this;
        }

        public PropertyToActionBindingBuilder<TSource, TProperty> Action(Action<TProperty> action)
        {
            _description.Action = action;
            return this;
        }

        public IDisposable Apply() => _binder.BindPropertyToAction(_description);
    }
}
