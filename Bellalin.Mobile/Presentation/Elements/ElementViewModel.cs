using MvvmCross.ViewModels;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Base of every element shown in an element-based screen: data plus commands, with change
    /// notification so bound views follow updates.
    /// </summary>
    public abstract class ElementViewModel : MvxNotifyPropertyChanged
    {
        private string _dataContext;
        private ElementMargins? _elementMargins;

        protected ElementViewModel(ElementMargins? margins = null)
        {
            _elementMargins = margins;
        }

        /// <summary>
        /// Free value the owner attaches (a policy number, an analytics context...). Commands of the
        /// element receive it as their parameter.
        /// </summary>
        public string DataContext
        {
            get => _dataContext;
            set => SetProperty(ref _dataContext, value);
        }

        /// <summary>
        /// Null means the view uses its default margins.
        /// </summary>
        public ElementMargins? ElementMargins
        {
            get => _elementMargins;
            set => SetProperty(ref _elementMargins, value);
        }
    }
}
