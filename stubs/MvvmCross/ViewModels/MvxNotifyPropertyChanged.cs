// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// INotifyPropertyChanged with the raise helpers. Handlers run on the calling thread before the
    /// returned task completes; a view that must update on the main thread marshals there itself.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        /// <summary>Raises for the property named by an expression such as <c>() => Title</c>.</summary>
        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
            => RaisePropertyChanged(PropertyName(property));

        public virtual Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            PropertyChanged?.Invoke(this, changedArgs);
            return Task.CompletedTask;
        }

        /// <summary>An empty property name tells listeners that every property may have changed.</summary>
        public Task RaiseAllPropertiesChanged() => RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));

        /// <summary>Stores the value and raises PropertyChanged when it differs; returns whether it did.</summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        static string PropertyName(LambdaExpression property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            var body = property.Body;
            if (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            if (body is MemberExpression member)
                return member.Member.Name;
            throw new ArgumentException("Expected a property access such as () => Name, got " + property, nameof(property));
        }
    }
}
