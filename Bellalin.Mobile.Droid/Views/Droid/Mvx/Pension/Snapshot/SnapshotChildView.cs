using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot
{
    /// <summary>
    /// The body of the pension snapshot journey: the page of the current step (a fragment from the
    /// fragment adapter, placed in a frame of this view through the activity's fragment manager)
    /// and below it the child view model's content (its Start/Next/Back buttons, ElementChildView).
    /// The step comes from the child view model when it is an ISnapshotStepProvider (the page
    /// changes with CurrentStep); otherwise the journey starts at Welcome.
    /// </summary>
    public class SnapshotChildView : ElementChildView<ISnapshotChildViewModel>
    {
        private const string PageTag = "snapshot_step_page";

        private ISnapshotFragmentAdapter _fragmentAdapter;
        private FrameLayout _pageFrame;
        private SnapshotStepType? _shownStep;
        private ISnapshotStepProvider _stepProvider;
        private IDisposable _stepBinding;

        public SnapshotChildView(Context context) : base(context)
        {
        }

        public SnapshotChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SnapshotChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The step whose page is shown (null before the first one).</summary>
        public SnapshotStepType? ShownStep => _shownStep;

        public void SetUp(ISnapshotChildViewModel childViewModel, ISnapshotFragmentAdapter fragmentAdapter, IBinder binder, BindingBuilder bindingBuilder, Activity activity)
        {
            _fragmentAdapter = fragmentAdapter ?? throw new ArgumentNullException(nameof(fragmentAdapter));
            SetUpChild(childViewModel, binder, bindingBuilder, activity);
        }

        protected override void OnChildViewModelSet(ISnapshotChildViewModel childViewModel)
        {
            if (_pageFrame == null)
            {
                _pageFrame = new FrameLayout(Context) { Id = View.GenerateViewId() };
                AddView(_pageFrame, 0);
            }

            _stepBinding?.Dispose();
            _stepBinding = null;
            if (_stepProvider != null)
                _stepProvider.PropertyChanged -= OnStepChanged;

            _stepProvider = childViewModel as ISnapshotStepProvider;
            if (_stepProvider == null)
            {
                ShowStep(SnapshotStepType.Welcome);
            }
            else if (Binder != null)
            {
                var provider = _stepProvider;
                _stepBinding = Binder.BindProperty(provider, nameof(ISnapshotStepProvider.CurrentStep), () => provider.CurrentStep, step => ShowStep((SnapshotStepType)step));
            }
            else
            {
                _stepProvider.PropertyChanged += OnStepChanged;
                ShowStep(_stepProvider.CurrentStep);
            }
        }

        public override void OnDestroy()
        {
            _stepBinding?.Dispose();
            _stepBinding = null;
            if (_stepProvider != null)
                _stepProvider.PropertyChanged -= OnStepChanged;
            base.OnDestroy();
        }

        private void OnStepChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(ISnapshotStepProvider.CurrentStep))
                UiThread.Run(() => ShowStep(_stepProvider.CurrentStep));
        }

        /// <summary>Puts the page of step in the frame (nothing when that step is shown already).</summary>
        private void ShowStep(SnapshotStepType step)
        {
            if (_shownStep == step)
                return;
            var activity = HostActivity as FragmentActivity ?? Context as FragmentActivity;
            var fragment = _fragmentAdapter?.GetFragment(step);
            if (activity == null || fragment == null)
                return;
            _shownStep = step;
            activity.SupportFragmentManager.BeginTransaction()
                .Replace(_pageFrame.Id, fragment, PageTag)
                .Commit();
        }
    }
}
