using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Bellalin.Mobile.Application.Support.Reflection
{
    public interface IExpressionInspector
    {
        /// <summary>The property a lambda such as c =&gt; c.FeatureToggles ends on; null when it ends on none.</summary>
        PropertyInfo GetPropertyInfo(LambdaExpression expression);
    }
}
