// Stand-in of MvvmCross (small working replacement): the Android view presenter (shows and closes activities and fragments).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Fragment = AndroidX.Fragment.App.Fragment;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
        /// <summary>ChangePresentation hands a hint of type THint (or derived) to the action; a later handler for the same type replaces the earlier.</summary>
        void AddPresentationHintHandler<THint>(Func<THint, Task<bool>> action) where THint : MvxPresentationHint;

        /// <summary>Closes every activity above the one showing the view model; false when no live activity shows it.</summary>
        Task<bool> CloseUpTo(IMvxViewModel viewModel);
    }

    /// <summary>
    /// Shows a view model with the view IMvxViewsContainer pairs with its type, on the main
    /// thread (the returned task ends once it is done there):
    /// an activity is started with an Intent that carries the key of the view model instance in
    /// IMvxChildViewModelCache (the activity takes that very instance), its type and the request's
    /// presentation values (see MvxAndroidPresentationValues for the modes and their flags);
    /// a dialog fragment is shown as a dialog over the top activity; another fragment is placed
    /// in the top activity (by the activity if it is an IMvxFragmentHost, else as its
    /// MvxFragmentPresentationAttribute says). Close finishes the activity (or removes the
    /// fragment, dismisses the dialog) showing that view model. ChangePresentation runs the hint
    /// handlers: a close hint closes its view model (the top activity when it names none).
    /// </summary>
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        readonly Dictionary<Type, Func<MvxPresentationHint, Task<bool>>> _hintHandlers = new Dictionary<Type, Func<MvxPresentationHint, Task<bool>>>();
        readonly HashSet<Fragment> _backStackFragments = new HashSet<Fragment>();
        readonly MvxAndroidMainThreadDispatcher _dispatcher = new MvxAndroidMainThreadDispatcher();

        public MvxAndroidViewPresenter()
        {
            AddPresentationHintHandler<MvxClosePresentationHint>(hint => Close(hint.ViewModelToClose));
        }

        protected IMvxIoCProvider IoCProvider => Mvx.IoCProvider;

        /// <summary>The activity on top now (null when none is alive).</summary>
        protected Activity CurrentActivity
            => IoCProvider.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) ? top.Activity : null;

        protected Context ApplicationContext
            => IoCProvider.TryResolve<IMvxAndroidGlobals>(out var globals) ? globals.ApplicationContext : null;

        protected IReadOnlyList<Activity> LiveActivities
            => IoCProvider.TryResolve<IMvxAndroidActivityList>(out var list) ? list.LiveActivities : Array.Empty<Activity>();

        public void AddPresentationHintHandler<THint>(Func<THint, Task<bool>> action) where THint : MvxPresentationHint
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_hintHandlers)
                _hintHandlers[typeof(THint)] = hint => action((THint)hint);
        }

        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            return _dispatcher.Execute(() => ShowNow(request));
        }

        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (hint == null) throw new ArgumentNullException(nameof(hint));
            Func<MvxPresentationHint, Task<bool>> handler = null;
            lock (_hintHandlers)
            {
                for (var type = hint.GetType(); type != null && handler == null; type = type.BaseType)
                    _hintHandlers.TryGetValue(type, out handler);
            }
            return handler == null ? Task.FromResult(false) : handler(hint);
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
            => _dispatcher.Execute(() => viewModel == null ? CloseTopActivity() : CloseNow(viewModel));

        public virtual Task<bool> CloseUpTo(IMvxViewModel viewModel)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            return _dispatcher.Execute(() =>
            {
                var live = LiveActivities.ToList();
                var index = live.FindLastIndex(a => a is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
                if (index < 0)
                    return false;
                foreach (var activity in live.Skip(index + 1).Reverse())
                    if (!activity.IsFinishing)
                        activity.Finish();
                return true;
            });
        }

        protected virtual bool ShowNow(MvxViewModelRequest request)
        {
            var viewType = GetViewType(request);
            if (typeof(DialogFragment).IsAssignableFrom(viewType))
                return ShowDialogFragment(viewType, request);
            if (typeof(Fragment).IsAssignableFrom(viewType))
                return ShowFragment(viewType, request);
            if (typeof(Activity).IsAssignableFrom(viewType))
                return ShowActivity(viewType, request);
            throw new MvxException($"{viewType.FullName}, the view of {request.ViewModelType?.Name}, is neither an activity nor a fragment");
        }

        protected virtual Type GetViewType(MvxViewModelRequest request)
        {
            var viewModelType = request.ViewModelType
                                ?? throw new MvxException("The request names no view model type");
            return IoCProvider.Resolve<IMvxViewsContainer>().GetViewType(viewModelType);
        }

        protected static string PresentationMode(MvxViewModelRequest request)
            => request.PresentationValues != null && request.PresentationValues.TryGetValue(MvxAndroidPresentationValues.ModeKey, out var mode) && !string.IsNullOrEmpty(mode)
                ? mode
                : MvxAndroidPresentationValues.PushMode;

        protected virtual bool ShowActivity(Type viewType, MvxViewModelRequest request)
        {
            var previousTop = CurrentActivity;
            var source = (Context)previousTop ?? ApplicationContext
                         ?? throw new MvxException("No activity or application context to start " + viewType.Name + " from");
            var intent = CreateIntentForRequest(source, viewType, request);
            if (previousTop == null)
                intent.AddFlags(ActivityFlags.NewTask);
            source.StartActivity(intent);
            if (PresentationMode(request) == MvxAndroidPresentationValues.PushAndPopMode && previousTop != null && !previousTop.IsFinishing)
                previousTop.Finish();
            return true;
        }

        /// <summary>The Intent that starts the view: view model key, type, presentation values and the mode's flags.</summary>
        protected virtual Intent CreateIntentForRequest(Context source, Type viewType, MvxViewModelRequest request)
        {
            var intent = new Intent(source, viewType);
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
                intent.PutExtra(MvxIntentExtras.ViewModelInstanceKey, IoCProvider.Resolve<IMvxChildViewModelCache>().Cache(instanceRequest.ViewModelInstance));
            intent.PutExtra(MvxIntentExtras.ViewModelTypeKey, request.ViewModelType.AssemblyQualifiedName);
            intent.PutExtra(MvxIntentExtras.PresentationValuesKey, MvxIntentExtras.ToBundle(request.PresentationValues));
            AdjustIntentForPresentation(intent, request);
            return intent;
        }

        protected virtual void AdjustIntentForPresentation(Intent intent, MvxViewModelRequest request)
        {
            if (PresentationMode(request) == MvxAndroidPresentationValues.RootMode)
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
        }

        /// <summary>
        /// The attribute's ActivityHostViewModelType is ignored in this stub: the fragment goes
        /// into whichever fragment activity is on top, and the call throws when none is. MvvmCross
        /// instead first shows the host activity for that view model type when it is not the
        /// current one, then places the fragment in it.
        /// </summary>
        protected virtual bool ShowFragment(Type viewType, MvxViewModelRequest request)
        {
            var host = CurrentActivity as FragmentActivity
                       ?? throw new MvxException($"No fragment activity is on top to show {viewType.Name} in");
            var fragment = CreateFragment(viewType, request);
            if (host is IMvxFragmentHost fragmentHost && fragmentHost.ShowFragment(fragment, request))
                return true;

            var attribute = viewType.GetCustomAttribute<MvxFragmentPresentationAttribute>(true);
            if (attribute == null || attribute.FragmentContentId == 0)
                throw new MvxException($"{host.GetType().Name} does not place fragments (IMvxFragmentHost) and {viewType.Name} names no container (MvxFragmentPresentationAttribute)");
            var tag = attribute.Tag ?? viewType.Name;
            var transaction = host.SupportFragmentManager.BeginTransaction().Replace(attribute.FragmentContentId, fragment, tag);
            if (attribute.AddToBackStack)
            {
                transaction.AddToBackStack(tag);
                lock (_backStackFragments)
                    _backStackFragments.Add(fragment);
            }
            transaction.Commit();
            return true;
        }

        protected virtual bool ShowDialogFragment(Type viewType, MvxViewModelRequest request)
        {
            var host = CurrentActivity as FragmentActivity
                       ?? throw new MvxException($"No fragment activity is on top to show the dialog {viewType.Name} over");
            var dialog = (DialogFragment)CreateFragment(viewType, request);
            dialog.Show(host.SupportFragmentManager, viewType.Name);
            return true;
        }

        /// <summary>A new fragment of the view type, given the request's view model.</summary>
        protected virtual Fragment CreateFragment(Type viewType, MvxViewModelRequest request)
        {
            var fragment = (Fragment)Activator.CreateInstance(viewType);
            if (fragment is IMvxView view)
                view.ViewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance
                                 ?? MvxViewModelIntentLoader.Load(null, request.ViewModelType);
            return fragment;
        }

        protected virtual bool CloseNow(IMvxViewModel viewModel)
        {
            var activity = LiveActivities.LastOrDefault(a => a is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            var fragment = MvxFragmentTracker.LiveFragments.LastOrDefault(f => ReferenceEquals(f.ViewModel, viewModel));
            if (fragment is Fragment shown)
                return CloseFragment(shown);
            if (activity != null)
            {
                if (!activity.IsFinishing)
                    activity.Finish();
                return true;
            }
            return false;
        }

        protected virtual bool CloseFragment(Fragment fragment)
        {
            if (fragment is DialogFragment dialog)
            {
                dialog.Dismiss();
                return true;
            }
            if (fragment.Activity is IMvxFragmentHost host && host.CloseFragment(fragment))
                return true;
            bool onBackStack;
            lock (_backStackFragments)
                onBackStack = _backStackFragments.Remove(fragment);
            var manager = fragment.ParentFragmentManager;
            if (onBackStack)
                manager.PopBackStack();
            else
                manager.BeginTransaction().Remove(fragment).Commit();
            return true;
        }

        protected virtual bool CloseTopActivity()
        {
            var top = CurrentActivity;
            if (top == null || top.IsFinishing)
                return false;
            top.Finish();
            return true;
        }
    }
}
