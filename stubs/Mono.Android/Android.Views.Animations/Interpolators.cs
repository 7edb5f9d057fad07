// Stand-in of android.view.animation interpolators and view animations (host stand-in, plain).
using System;
using Android.Animation;
using Android.Runtime;

namespace Android.Views.Animations
{
    [Register("android/view/animation/Interpolator", "", "Android.Views.Animations.IInterpolatorInvoker")]
    public interface IInterpolator : ITimeInterpolator
    {
    }

    [Register("android/view/animation/BaseInterpolator", DoNotGenerateAcw = true)]
    public abstract class BaseInterpolator : Java.Lang.Object, IInterpolator
    {
        public abstract float GetInterpolation(float input);
    }

    [Register("android/view/animation/LinearInterpolator", DoNotGenerateAcw = true)]
    public class LinearInterpolator : BaseInterpolator
    {
        public override float GetInterpolation(float input) => input;
    }

    [Register("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
    public class DecelerateInterpolator : BaseInterpolator
    {
        readonly float factor;

        public DecelerateInterpolator() : this(1f)
        {
        }

        public DecelerateInterpolator(float factor)
        {
            this.factor = factor;
        }

        public override float GetInterpolation(float input) =>
            factor == 1f ? 1f - (1f - input) * (1f - input) : (float)(1.0 - Math.Pow(1.0 - input, 2 * factor));
    }

    /// <summary>
    /// There is no factor constructor here. Android's AccelerateInterpolator(factor) raises input
    /// to the power 2 * factor.
    /// </summary>
    [Register("android/view/animation/AccelerateInterpolator", DoNotGenerateAcw = true)]
    public class AccelerateInterpolator : BaseInterpolator
    {
        public override float GetInterpolation(float input) => input * input;
    }

    [Register("android/view/animation/AccelerateDecelerateInterpolator", DoNotGenerateAcw = true)]
    public class AccelerateDecelerateInterpolator : BaseInterpolator
    {
        public override float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0) + 0.5f;
    }

    /// <summary>
    /// Returns input unchanged. Android's version overshoots past 1 before settling, with tension 2
    /// by default.
    /// </summary>
    [Register("android/view/animation/OvershootInterpolator", DoNotGenerateAcw = true)]
    public class OvershootInterpolator : BaseInterpolator
    {
        public override float GetInterpolation(float input) => input;
    }

    /// <summary>A view animation: no frames; it ends when the host idles.</summary>
    [Register("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public int RepeatCount { get; set; }
        public IInterpolator Interpolator { get; set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        /// <summary>
        /// Duration, RepeatCount and Interpolator go unused. AnimationStart fires during this call
        /// and AnimationEnd on the next main-looper turn, whereas Android spreads a run over
        /// Duration.
        /// </summary>
        internal void Run()
        {
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }

    [Register("android/view/animation/AlphaAnimation", DoNotGenerateAcw = true)]
    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
            FromAlpha = fromAlpha;
            ToAlpha = toAlpha;
        }

        public float FromAlpha { get; }
        public float ToAlpha { get; }
    }

    [Register("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
    public class AnimationUtils : Java.Lang.Object
    {
        /// <summary>An animation from an anim resource: only its id is kept.</summary>
        public static Animation LoadAnimation(Android.Content.Context context, int id) => new ResourceAnimation(id);

        sealed class ResourceAnimation : Animation
        {
            public ResourceAnimation(int id)
            {
                ResourceId = id;
            }

            public int ResourceId { get; }
        }
    }
}
