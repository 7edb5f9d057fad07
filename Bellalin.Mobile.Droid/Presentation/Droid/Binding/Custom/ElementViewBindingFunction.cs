/*
 * Builds the single binding function for an element view. It reads the bound member's type from
 * the expression, picks an action for that type, and gives the binder a property-to-action
 * description that calls the action with each value of the source property. The type is checked
 * once, when the functions are built, so an unsupported property fails at setup with
 * BindingException rather than on its first value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Binding;

namespace Bellalin.Mobile.Presentation.Droid.Binding.Custom
{
    /// <summary>
    /// How an element view is bound to a view model property: a property holding an element view
    /// model sets the view up with each value (null hides it); a bool property shows or hides the
    /// view. Any other property type cannot be bound to an element view.
    /// </summary>
    public class ElementViewBindingFunction<TView> : IBindingFunctionBuilder<TView> where TView : View, IElementView
    {
        public IList<Func<IBinder, IDisposable>> CreateBindingFunctions<TBindTo>(BindingRequest<TView, TBindTo> request) where TBindTo : class
        {
            // Rejects a null request as well as a request without an expression.
            if (request?.BindToExpression == null)
            {
                throw new BindingException("Cannot bind " + typeof(TView).Name + " without a property to bind to");
            }

            // Convert nodes are stripped first, so x => (object)x.IsShown still counts as a bool
            // property.
            var propertyType = PropertyType(request.BindToExpression.Body);
            var view = request.UIControl;
            Action<object> apply;

            if (typeof(ElementViewModel).IsAssignableFrom(propertyType))
            {
                // A value that is not an ElementViewModel reaches SetUp as null.
                apply = value => view.SetUp(value as ElementViewModel);
            }
            else if (propertyType == typeof(bool))
            {
                // Invert flips the result, so false with Invert set gives Visible, while a null
                // value gives Gone whatever Invert is.
                apply = value => view.Visibility = value is bool visible && visible != request.Invert ? ViewStates.Visible : ViewStates.Gone;
            }
            else
            {
                throw new BindingException("Cannot determine how to bind " + typeof(TView).Name + " to " + (propertyType?.Name ?? "an unknown property")
                                           + " of " + typeof(TBindTo).Name);
            }

            // Binding happens only when the binder runs this function, and the IDisposable it
            // returns comes from BindPropertyToAction.
            return new List<Func<IBinder, IDisposable>>
            {
                binder => binder.BindPropertyToAction(new PropertyToActionBindingDescription<TBindTo, object>
                {
                    SourceObject = request.BindTo,
                    SourcePropertyExpression = request.BindToExpression,
                    Action = apply
                })
            };
        }

        private static Type PropertyType(System.Linq.Expressions.Expression body)
        {
            // A loop rather than a single check, so nested conversions are also unwrapped.
            while (body is System.Linq.Expressions.UnaryExpression unary && unary.NodeType == System.Linq.Expressions.ExpressionType.Convert)
            {
                body = unary.Operand;
            }

            if (body is System.Linq.Expressions.MemberExpression member)
            {
                // A member that is neither a property nor a field gives null, which ends in the
                // "an unknown property" error.
                return member.Member is PropertyInfo property ? property.PropertyType : (member.Member as FieldInfo)?.FieldType;
            }

            // A body that is not a member access, such as a method call, uses its own result type.
            return body?.Type;
        }
    }
}
