using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>What a BindingBuilder asks an IBindingFunctionBuilder to bind: a control to a property of an object.</summary>
    public class BindingRequest<TView, TBindTo>
    {
        public TView UIControl { get; set; }

        public TBindTo BindTo { get; set; }

        /// <summary>The bound property of BindTo (the value boxed to object).</summary>
        public Expression<Func<TBindTo, object>> BindToExpression { get; set; }

        public BoundCharacteristic Characteristic { get; set; }

        public bool Invert { get; set; }
    }

    /// <summary>
    /// Knows how to bind one kind of control (a custom view): registered in the container as
    /// IBindingFunctionBuilder&lt;TheView&gt;, found by BindingBuilder when such a control is bound.
    /// </summary>
    public interface IBindingFunctionBuilder<TView>
    {
        IList<Func<IBinder, IDisposable>> CreateBindingFunctions<TBindTo>(BindingRequest<TView, TBindTo> request) where TBindTo : class;
    }
}
