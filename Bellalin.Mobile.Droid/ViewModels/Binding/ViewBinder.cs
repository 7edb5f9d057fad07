using System;
using System.Linq.Expressions;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>
    /// A view's binder: besides IBinder, binds the view's own view model (the source) to an action
    /// or to a property of the view itself (the destination) without naming them.
    /// </summary>
    public class ViewBinder<TViewModel, TView> : Binder
    {
        private readonly Func<TViewModel> _viewModel;
        private readonly Func<TView> _view;

        public ViewBinder(Func<TViewModel> viewModel, Func<TView> view)
        {
            _viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            _view = view ?? throw new ArgumentNullException(nameof(view));
        }

        public IDisposable BindPropertyToAction<TProperty>(Expression<Func<TViewModel, TProperty>> sourcePropertyExpression, Action<TProperty> action)
            => BindPropertyToAction(_viewModel(), sourcePropertyExpression, action);

        public IDisposable BindPropertyToProperty<TProperty>(Expression<Func<TViewModel, TProperty>> sourcePropertyExpression, Expression<Func<TView, TProperty>> destinationPropertyExpression)
            => BindPropertyToProperty(_viewModel(), sourcePropertyExpression, _view(), destinationPropertyExpression);
    }
}
