using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>
    /// Reads binding lambdas: which property of the source object a change notification must name
    /// for the bound value to be read again, and the property a lambda ends on.
    /// </summary>
    public static class BindingExpressions
    {
        /// <summary>
        /// The property (or field) the lambda's body ends on, ignoring conversions; null when the
        /// body is not a member access.
        /// </summary>
        public static MemberInfo GetMember(LambdaExpression expression)
        {
            if (expression == null)
                return null;
            var body = expression.Body;
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            return (body as MemberExpression)?.Member;
        }

        public static PropertyInfo GetPropertyInfo(LambdaExpression expression) => GetMember(expression) as PropertyInfo;

        /// <summary>
        /// The name of the source's property whose change makes the value change: the first member
        /// read on the lambda's parameter (vm => vm.A.B gives A), or the last member when the lambda
        /// does not use its parameter (vm => ViewModel.A gives A).
        /// </summary>
        public static string GetWatchedPropertyName(LambdaExpression expression)
        {
            var member = GetMember(expression);
            if (member == null)
                throw new BindingException("The binding expression " + expression + " does not read a property");
            var parameter = expression.Parameters.Count > 0 ? expression.Parameters[0] : null;
            var current = StripConvert(expression.Body) as MemberExpression;
            MemberExpression first = null;
            while (current != null)
            {
                var inner = StripConvert(current.Expression);
                if (parameter != null && inner == parameter)
                {
                    first = current;
                    break;
                }
                current = inner as MemberExpression;
            }
            return (first?.Member ?? member).Name;
        }

        /// <summary>Assigns value to the member the lambda ends on, on the object the lambda reads it from.</summary>
        public static Action<TTarget, object> CreateSetter<TTarget>(LambdaExpression expression)
        {
            var body = StripConvert(expression.Body) as MemberExpression;
            if (body == null)
                throw new BindingException("The binding target " + expression + " is not a property");
            var ownerLambda = Expression.Lambda(body.Expression ?? Expression.Constant(null), expression.Parameters);
            var owner = ownerLambda.Compile();
            var member = body.Member;
            return (target, value) =>
            {
                var ownerObject = owner.DynamicInvoke(target);
                switch (member)
                {
                    case PropertyInfo property:
                        property.SetValue(ownerObject, ConvertValue(value, property.PropertyType));
                        break;
                    case FieldInfo field:
                        field.SetValue(ownerObject, ConvertValue(value, field.FieldType));
                        break;
                }
            };
        }

        /// <summary>
        /// Converts a bound value to the target's type: bool to a visibility (true = visible, false =
        /// gone), anything to string by ToString, numbers between numeric types; otherwise as is.
        /// </summary>
        public static object ConvertValue(object value, Type targetType)
        {
            if (targetType == null || targetType == typeof(object))
                return value;
            if (value == null)
                return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
            if (targetType.IsInstanceOfType(value))
                return value;
            if (targetType == typeof(Android.Views.ViewStates) && value is bool visible)
                return visible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            if (targetType == typeof(string))
                return value.ToString();
            var underlying = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (underlying.IsEnum)
                return Enum.ToObject(underlying, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                return Convert.ChangeType(value, underlying, System.Globalization.CultureInfo.InvariantCulture);
            throw new BindingException("Cannot bind a " + value.GetType().Name + " to a " + targetType.Name);
        }

        static Expression StripConvert(Expression expression)
        {
            while (expression is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                expression = unary.Operand;
            return expression;
        }
    }
}
