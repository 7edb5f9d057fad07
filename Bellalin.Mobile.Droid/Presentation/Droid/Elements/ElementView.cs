using System;
using System.ComponentModel;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// Base of the element views: a vertical LinearLayout that builds its child widgets in code
    /// once, follows its view model's PropertyChanged and shows the view model's state in the
    /// children (Refresh). A null view model hides the view.
    /// </summary>
    public abstract class ElementView<TViewModel> : LinearLayout, IElementView where TViewModel : ElementViewModel
    {
        private bool _built;

        protected ElementView(Context context) : base(context)
        {
            Initialise();
        }

        protected ElementView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        protected ElementView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TViewModel ViewModel { get; private set; }

        public ElementViewModel ElementViewModel => ViewModel;

        public virtual void SetUp(TViewModel viewModel)
        {
            EnsureBuilt();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            ViewModel = viewModel;

            if (ViewModel == null)
            {
                Visibility = ViewStates.Gone;
                return;
            }

            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            Visibility = ViewStates.Visible;
            Refresh();
        }

        void IElementView.SetUp(ElementViewModel viewModel) => SetUp((TViewModel)viewModel);

        /// <summary>
        /// Creates the child widgets; runs once, before the first Refresh.
        /// </summary>
        protected abstract void BuildChildren();

        /// <summary>
        /// Copies the view model's state into the child widgets.
        /// </summary>
        protected abstract void Refresh();

        protected virtual void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Refresh();
        }

        protected void EnsureBuilt()
        {
            if (_built)
            {
                return;
            }

            _built = true;
            BuildChildren();
        }

        protected TextView AddTextView()
        {
            var textView = new TextView(Context);
            AddView(textView);
            return textView;
        }

        /// <summary>
        /// Runs a command with the element's DataContext as parameter when it can run.
        /// </summary>
        protected void Run(ICommand command, object parameter = null)
        {
            var argument = parameter ?? ViewModel?.DataContext;

            if (command != null && command.CanExecute(argument))
            {
                command.Execute(argument);
            }
        }

        private void Initialise()
        {
            Orientation = Orientation.Vertical;
            EnsureBuilt();
        }
    }
}
