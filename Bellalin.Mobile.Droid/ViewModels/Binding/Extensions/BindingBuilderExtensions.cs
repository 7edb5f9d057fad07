using System;
using System.Linq.Expressions;

namespace Bellalin.Mobile.ViewModels.Binding.Extensions
{
    /// <summary>
    /// Shorter bindings that name only the control's type: Using&lt;Button&gt;().Bind(button).To(viewModel,
    /// vm =&gt; vm.NextCommand).Apply(); the source's type comes from the source given to To.
    /// </summary>
    public static class BindingBuilderExtensions
    {
        /// <summary>
        /// Only TControl is written; TSource is inferred from the source passed to To.
        /// </summary>
        public static ControlBindingUsing<TControl> Using<TControl>(this BindingBuilder builder)
        {
            if (builder == null) throw new ArgumentNullException(nameof(builder));
            return new ControlBindingUsing<TControl>(builder);
        }
    }

    public class ControlBindingUsing<TControl>
    {
        private readonly BindingBuilder _builder;

        internal ControlBindingUsing(BindingBuilder builder) => _builder = builder;

        public ControlBindingTarget<TControl> Bind(TControl control) => new ControlBindingTarget<TControl>(_builder, control);
    }

    public class ControlBindingTarget<TControl>
    {
        private readonly BindingBuilder _builder;
        private readonly TControl _control;

        internal ControlBindingTarget(BindingBuilder builder, TControl control)
        {
            _builder = builder;
            _control = control;
        }

        /// <summary>
        /// There is no overload without a source here, because the default view model cannot supply
        /// TSource.
        /// </summary>
        public BindingBuilder.BindingSpecification<TControl, TSource, TProperty> To<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> sourcePropertyExpression)
            => _builder.Using<TControl, TSource>().Bind(_control).To(source, sourcePropertyExpression);
    }
}
