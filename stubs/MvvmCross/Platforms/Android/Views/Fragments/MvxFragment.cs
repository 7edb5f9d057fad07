// Stand-in of MvvmCross (small working replacement): the fragment bases of MvvmCross views (on AndroidX fragments).
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    /// <summary>A fragment view of MvvmCross (MvxFragment or MvxDialogFragment).</summary>
    public interface IMvxFragmentView : IMvxAndroidView
    {
    }

    /// <summary>
    /// A fragment showing a view model. Whoever creates the fragment sets ViewModel (the
    /// presenter, or the app's fragment factories) before it is added. The view model hears the
    /// lifecycle: OnCreate -> ViewCreated, OnStart -> ViewAppearing, OnResume -> ViewAppeared,
    /// OnPause -> ViewDisappearing, OnStop -> ViewDisappeared, OnDestroy -> ViewDestroy. The
    /// binding context inflates with the inflater OnCreateView got (else one from Context).
    /// </summary>
    public class MvxFragment : AndroidX.Fragment.App.Fragment, IMvxFragmentView
    {
        readonly MvxFragmentState _state;

        public MvxFragment()
        {
            _state = new MvxFragmentState(this, () => ViewModelType, () => Context);
        }

        public IMvxBindingContext BindingContext { get => _state.BindingContext; set => _state.BindingContext = value; }

        public object DataContext { get => _state.BindingContext.DataContext; set => _state.BindingContext.DataContext = value; }

        public IMvxViewModel ViewModel { get => _state.ViewModel; set { if (_state.SetViewModel(value)) OnViewModelSet(); } }

        /// <summary>The view model type this fragment shows, when it is fixed (the generic version's TViewModel).</summary>
        protected virtual Type ViewModelType => null;

        protected virtual void OnViewModelSet() { }

        public override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); _state.Created(); }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { _state.Inflater = inflater; return base.OnCreateView(inflater, container, savedInstanceState); }
        public override void OnStart() { base.OnStart(); ViewModel?.ViewAppearing(); }
        public override void OnResume() { base.OnResume(); ViewModel?.ViewAppeared(); }
        public override void OnPause() { base.OnPause(); ViewModel?.ViewDisappearing(); }
        public override void OnStop() { base.OnStop(); ViewModel?.ViewDisappeared(); }
        public override void OnDestroy() { base.OnDestroy(); _state.Destroyed(); }
    }

    public class MvxFragment<TViewModel> : MvxFragment, IMvxView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        protected override Type ViewModelType => typeof(TViewModel);
    }

    /// <summary>A dialog fragment showing a view model, with the same lifecycle as MvxFragment.</summary>
    public class MvxDialogFragment : AndroidX.Fragment.App.DialogFragment, IMvxFragmentView
    {
        readonly MvxFragmentState _state;

        public MvxDialogFragment()
        {
            _state = new MvxFragmentState(this, () => ViewModelType, () => Context);
        }

        public IMvxBindingContext BindingContext { get => _state.BindingContext; set => _state.BindingContext = value; }

        public object DataContext { get => _state.BindingContext.DataContext; set => _state.BindingContext.DataContext = value; }

        public IMvxViewModel ViewModel { get => _state.ViewModel; set { if (_state.SetViewModel(value)) OnViewModelSet(); } }

        /// <summary>The view model type this fragment shows, when it is fixed (the generic version's TViewModel).</summary>
        protected virtual Type ViewModelType => null;

        protected virtual void OnViewModelSet() { }

        public override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); _state.Created(); }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { _state.Inflater = inflater; return base.OnCreateView(inflater, container, savedInstanceState); }
        public override void OnStart() { base.OnStart(); ViewModel?.ViewAppearing(); }
        public override void OnResume() { base.OnResume(); ViewModel?.ViewAppeared(); }
        public override void OnPause() { base.OnPause(); ViewModel?.ViewDisappearing(); }
        public override void OnStop() { base.OnStop(); ViewModel?.ViewDisappeared(); }
        public override void OnDestroy() { base.OnDestroy(); _state.Destroyed(); }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment, IMvxView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        protected override Type ViewModelType => typeof(TViewModel);
    }

    /// <summary>The view model and binding context both fragment bases keep.</summary>
    sealed class MvxFragmentState
    {
        readonly IMvxFragmentView _owner;
        readonly Func<Type> _viewModelType;
        IMvxBindingContext _bindingContext;

        public MvxFragmentState(IMvxFragmentView owner, Func<Type> viewModelType, Func<global::Android.Content.Context> context)
        {
            _owner = owner;
            _viewModelType = viewModelType;
            _bindingContext = new MvxAndroidBindingContext(null, () => Inflater ?? (context() != null ? LayoutInflater.From(context()) : null));
        }

        public LayoutInflater Inflater { get; set; }

        public IMvxViewModel ViewModel { get; private set; }

        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set => _bindingContext = value ?? throw new ArgumentNullException(nameof(value));
        }

        public void Created()
        {
            MvxFragmentTracker.Created(_owner);
            ViewModel?.ViewCreated();
        }

        public void Destroyed()
        {
            MvxFragmentTracker.Destroyed(_owner);
            ViewModel?.ViewDestroy(true);
        }

        /// <summary>Returns whether the view model changed.</summary>
        public bool SetViewModel(IMvxViewModel value)
        {
            if (ReferenceEquals(ViewModel, value))
                return false;
            var expected = _viewModelType();
            if (value != null && expected != null && !expected.IsInstanceOfType(value))
                throw new MvxException($"{_owner.GetType().Name} shows {expected.Name} view models, not {value.GetType().Name}");
            ViewModel = value;
            _bindingContext.DataContext = value;
            return true;
        }
    }

    /// <summary>The MvvmCross fragments created and not yet destroyed, oldest first.</summary>
    public static class MvxFragmentTracker
    {
        static readonly List<IMvxFragmentView> Live = new List<IMvxFragmentView>();

        public static IReadOnlyList<IMvxFragmentView> LiveFragments
        {
            get { lock (Live) return Live.ToArray(); }
        }

        internal static void Created(IMvxFragmentView fragment)
        {
            lock (Live)
                if (!Live.Contains(fragment))
                    Live.Add(fragment);
        }

        internal static void Destroyed(IMvxFragmentView fragment)
        {
            lock (Live)
                Live.Remove(fragment);
        }
    }
}
