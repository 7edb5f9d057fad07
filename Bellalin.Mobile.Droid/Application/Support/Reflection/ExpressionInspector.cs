using System.Linq.Expressions;
using System.Reflection;
using Bellalin.Mobile.ViewModels.Binding;

namespace Bellalin.Mobile.Application.Support.Reflection
{
    /// <summary>The container's IExpressionInspector (registered by the platform module).</summary>
    public class ExpressionInspector : IExpressionInspector
    {
        public PropertyInfo GetPropertyInfo(LambdaExpression expression) => BindingExpressions.GetPropertyInfo(expression);
    }

    public static class ExpressionInspectorExtensions
    {
        /// <summary>The property a lambda such as vm =&gt; vm.Score ends on (conversions ignored); null when it ends on none.</summary>
        public static PropertyInfo GetPropertyInfo(this IExpressionInspector inspector, LambdaExpression expression)
            => BindingExpressions.GetPropertyInfo(expression);
    }
}
