/*
 * Builds the binding that pushes a SummaryBreakdownDisplayData value from a view model property
 * into a SummaryBreakdownView by calling its SetUp. CreateBindingFunctions inspects the bound
 * property and, when its declared type matches, returns a single function. The binder later runs
 * that function to create the property-to-action binding. Any other property makes the method
 * throw instead.
 */
using System;
using System.Collections.Generic;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Droid.Views.MyDrive.Detail;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.ViewModels.Binding;

namespace SolsaVia.Droid.Views.Binding
{
    public class SummaryBreakdownViewBindingFunction : IBindingFunctionBuilder<SummaryBreakdownView>
    {
        private readonly IExpressionInspector _expressionInspector;

        public SummaryBreakdownViewBindingFunction(
            IExpressionInspector expressionInspector)
        {
            _expressionInspector = expressionInspector;
        }

        public IList<Func<IBinder, IDisposable>> CreateBindingFunctions<TBindTo>(BindingRequest<SummaryBreakdownView, TBindTo> request) where TBindTo : class
        {
            var bindingFunctions = new List<Func<IBinder, IDisposable>>();
            // A null expression leaves the property info null, which fails the type test below and
            // leads to the exception.
            var bindToPropertyInfo = request.BindToExpression != null ?
                 _expressionInspector.GetPropertyInfo(request.BindToExpression)
                 : null;

            // This is an exact type match, so a property declared as a base type or a subclass of
            // SummaryBreakdownDisplayData is rejected.
            if (bindToPropertyInfo?.PropertyType == typeof(SummaryBreakdownDisplayData))
            {
                bindingFunctions.Add(binder =>
                {
                    return binder.BindPropertyToAction(
                        new PropertyToActionBindingDescription<TBindTo, object>()
                        {
                            SourceObject = request.BindTo,
                            SourcePropertyInfo = bindToPropertyInfo,
                            Action = vm =>
                            {
                                // The pattern test skips null values, so clearing the property
                                // leaves the view showing its last data.
                                if (vm is SummaryBreakdownDisplayData model)
                                {
                                    request.UIControl.SetUp(model);
                                }
                            }
                        });
                });
            }
            else
            {
                throw new BindingException(
                    $"Cannot determine how to bind {nameof(SummaryBreakdownView)} to {request.BindTo.GetType().Name}");
            }

            return bindingFunctions;
        }
    }
}
