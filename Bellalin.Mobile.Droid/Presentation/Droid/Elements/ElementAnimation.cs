using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// Plays an animation file (e.g. the animated splash). Nothing is drawn here, so a started
    /// animation that does not loop finishes on the main thread's next turn and raises
    /// AnimationFinished; a looping one never finishes.
    /// </summary>
    public class ElementAnimation : FrameLayout
    {
        public ElementAnimation(Context context) : base(context)
        {
        }

        public ElementAnimation(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementAnimation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler AnimationFinished;

        public ElementAnimationViewModel ViewModel { get; private set; }

        public bool IsRunning { get; private set; }

        public void Setup(ElementAnimationViewModel viewModel)
        {
            ViewModel = viewModel;
            ContentDescription = viewModel?.AnimationFileName;
        }

        public void Start()
        {
            IsRunning = true;
            if (ViewModel == null || !ViewModel.Loop)
            {
                Post(Finish);
            }
        }

        public void Stop()
        {
            IsRunning = false;
        }

        private void Finish()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            AnimationFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
