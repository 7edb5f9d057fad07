using System;
using Android.App;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    /// <summary>
    /// Setting up element views found by id in a screen.
    /// </summary>
    public static class ElementViewExtensions
    {
        /// <summary>
        /// Finds the element view with this id and sets it up with the view model (a null view
        /// model hides it). Fails loudly when the id is not an element view.
        /// </summary>
        public static void SetUpElementView(this Activity activity, int viewId, ElementViewModel viewModel)
        {
            SetUp(activity.FindViewById(viewId), viewId, viewModel);
        }

        public static void SetUpElementView(this View rootView, int viewId, ElementViewModel viewModel)
        {
            SetUp(rootView.FindViewById(viewId), viewId, viewModel);
        }

        /// <summary>
        /// A null view model hides the view; otherwise the view is shown and setUp runs.
        /// </summary>
        public static void TrySetUpElement(this Activity activity, ElementViewModel viewModel, View view, Action setUp)
        {
            TrySetUpElement(view, viewModel, setUp);
        }

        public static void TrySetUpElement(this View view, ElementViewModel viewModel, Action setUp)
        {
            if (view == null)
            {
                return;
            }

            if (viewModel == null)
            {
                view.Visibility = ViewStates.Gone;
                return;
            }

            view.Visibility = ViewStates.Visible;
            setUp?.Invoke();
        }

        private static void SetUp(View view, int viewId, ElementViewModel viewModel)
        {
            if (view is IElementView elementView)
            {
                elementView.SetUp(viewModel);
                return;
            }

            throw new InvalidOperationException(view == null
                ? $"No view with id {viewId} to show {viewModel?.GetType().Name}"
                : $"View {viewId} ({view.GetType().Name}) is not an element view");
        }
    }
}
