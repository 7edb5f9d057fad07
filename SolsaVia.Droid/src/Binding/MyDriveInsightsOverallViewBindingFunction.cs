/*
 * Links a MyDriveInsightsOverallView to a property declared as
 * MyDriveInsightsOverallScoreDisplayData. The property info is read from the request's bind-to
 * expression. A match yields a list with one function that, once run against an IBinder, passes
 * the property's values to the view's SetUp. No expression, or any other property type, raises a
 * BindingException instead.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.Presentation.Droid.Binding.Custom;
using Bellalin.Mobile.ViewModels.Binding;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Droid.Views.MyDrive.Detail;

namespace SolsaVia.Droid.Views.Binding
{
    public class MyDriveInsightsOverallViewBindingFunction : IBindingFunctionBuilder<MyDriveInsightsOverallView>
    {
        private readonly IExpressionInspector _expressionInspector;

        public MyDriveInsightsOverallViewBindingFunction(IExpressionInspector expressionInspector)
        {
            _expressionInspector = expressionInspector;
        }

        public IList<Func<IBinder, IDisposable>> CreateBindingFunctions<TBindTo>(BindingRequest<MyDriveInsightsOverallView, TBindTo> request) where TBindTo : class
        {
            var result = new List<Func<IBinder, IDisposable>>();

            var bindToPropertyInfo = request.BindToExpression != null
                                                   ? _expressionInspector.GetPropertyInfo(request.BindToExpression)
                                                   : null;

            // The comparison is on the exact declared type, so a property typed as a base class or
            // object is rejected even if it holds overall score data.
            if (bindToPropertyInfo?.PropertyType == typeof(MyDriveInsightsOverallScoreDisplayData))
            {
                result.Add(binder => binder.BindPropertyToAction(new PropertyToActionBindingDescription<TBindTo, object>
                {
                    SourceObject = request.BindTo,
                    SourcePropertyInfo = bindToPropertyInfo,
                    Action = vm =>
                    {
                        // Guards the cast: only a non-null value of the expected type reaches
                        // SetUp.
                        if (vm is MyDriveInsightsOverallScoreDisplayData insightsDisplayData)
                        {
                            request.UIControl.SetUp(insightsDisplayData);
                        }
                    }
                }));
            }
            else
            {
                throw new BindingException("Cannot determine how to bind " + nameof(MyDriveInsightsOverallView) + " to " + request.BindTo.GetType().Name);
            }

            return result;
        }
    }
}
