/*
 * Renders a detail-score view from a bound property of type MyDriveInsightsDetailScoreDisplayData.
 * CreateBindingFunctions resolves the property behind the request's bind-to expression. When the
 * property's declared type matches, it returns one deferred function that the caller runs with an
 * IBinder to link that property to the view's SetUp. Any other target throws a BindingException,
 * so a returned list is never empty.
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
    public class MyDriveInsightsDetailScoreViewBindingFunction : IBindingFunctionBuilder<MyDriveInsightsDetailScoreView>
    {
        private readonly IExpressionInspector _expressionInspector;

        public MyDriveInsightsDetailScoreViewBindingFunction(IExpressionInspector expressionInspector)
        {
            _expressionInspector = expressionInspector;
        }

        public IList<Func<IBinder, IDisposable>> CreateBindingFunctions<TBindTo>(BindingRequest<MyDriveInsightsDetailScoreView, TBindTo> request) where TBindTo : class
        {
            var result = new List<Func<IBinder, IDisposable>>();

            // A missing expression leaves this null, which fails the type check below and ends in
            // the exception.
            var bindToPropertyInfo = request.BindToExpression != null
                                                   ? _expressionInspector.GetPropertyInfo(request.BindToExpression)
                                                   : null;

            if (bindToPropertyInfo?.PropertyType == typeof(MyDriveInsightsDetailScoreDisplayData))
            {
                result.Add(binder => binder.BindPropertyToAction(new PropertyToActionBindingDescription<TBindTo, object>
                {
                    SourceObject = request.BindTo,
                    SourcePropertyInfo = bindToPropertyInfo,
                    Action = vm =>
                    {
                        // The value arrives as object; a null or differently typed value fails
                        // this pattern, so SetUp never receives null.
                        if (vm is MyDriveInsightsDetailScoreDisplayData insightsDisplayData)
                        {
                            request.UIControl.SetUp(insightsDisplayData);
                        }
                    }
                }));
            }
            else
            {
                throw new BindingException("Cannot determine how to bind " + nameof(MyDriveInsightsDetailScoreView) + " to " + request.BindTo.GetType().Name);
            }

            return result;
        }
    }
}
