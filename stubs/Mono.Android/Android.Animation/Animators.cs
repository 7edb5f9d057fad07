// Stand-in of android.animation animators (host stand-in, plain): no frames are timed. Start()
// tells the listeners it started, and the animator runs to its end value on the main-thread queue
// (when the host idles): one Update at the end value, then AnimationEnd.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Android.Animation
{
    [Register("android/animation/TimeInterpolator", "", "Android.Animation.ITimeInterpolatorInvoker")]
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    [Register("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();

        protected Animator()
        {
        }

        protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public long Duration { get; protected set; } = 300;

        public long StartDelay { get; set; }

        public bool IsRunning { get; protected set; }

        public bool IsStarted { get; protected set; }

        public ITimeInterpolator Interpolator { get; protected set; }

        public virtual Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public virtual void SetInterpolator(ITimeInterpolator value) => Interpolator = value;

        public void AddListener(IAnimatorListener listener) => listeners.Add(listener);

        public void RemoveListener(IAnimatorListener listener) => listeners.Remove(listener);

        public void RemoveAllListeners() => listeners.Clear();

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public event EventHandler AnimationRepeat;

        public virtual void Start()
        {
            if (IsStarted)
                return;
            IsStarted = true;
            IsRunning = true;
            foreach (var listener in listeners.ToList())
                listener.OnAnimationStart(this);
            AnimationStart?.Invoke(this, EventArgs.Empty);
            var started = generation;
            // Duration, StartDelay and Interpolator are not used in this stub. The animator gives
            // no in-between updates and ends on the next idle of the main queue, whereas Android
            // runs frames over StartDelay plus Duration.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                if (IsRunning && started == generation)
                    End();
            });
        }

        int generation;

        public virtual void Cancel()
        {
            if (!IsRunning)
                return;
            foreach (var listener in listeners.ToList())
                listener.OnAnimationCancel(this);
            AnimationCancel?.Invoke(this, EventArgs.Empty);
            Finish();
        }

        /// <summary>Jumps to the end: the end values are applied, then AnimationEnd.</summary>
        public virtual void End()
        {
            if (!IsStarted)
            {
                IsStarted = true;
                IsRunning = true;
            }
            if (!IsRunning)
                return;
            ApplyEnd();
            Finish();
        }

        void Finish()
        {
            generation++;
            IsRunning = false;
            IsStarted = false;
            foreach (var listener in listeners.ToList())
                listener.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Applies the animator's end state.</summary>
        protected abstract void ApplyEnd();

        [Register("android/animation/Animator$AnimatorListener", "", "Android.Animation.Animator/IAnimatorListenerInvoker")]
        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationStart(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationCancel(Animator animation);
            void OnAnimationRepeat(Animator animation);
        }
    }

    [Register("android/animation/AnimatorListenerAdapter", DoNotGenerateAcw = true)]
    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationStart(Animator animation)
        {
        }

        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationCancel(Animator animation)
        {
        }

        public virtual void OnAnimationRepeat(Animator animation)
        {
        }
    }

    [Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public class ValueAnimator : Animator
    {
        object[] values = new object[0];
        object current;

        public ValueAnimator()
        {
        }

        protected ValueAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = values.Cast<object>().ToArray(), current = values.FirstOrDefault() };

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values.Cast<object>().ToArray(), current = values.FirstOrDefault() };

        public void SetIntValues(params int[] values)
        {
            this.values = values.Cast<object>().ToArray();
            current = values.FirstOrDefault();
        }

        public void SetFloatValues(params float[] values)
        {
            this.values = values.Cast<object>().ToArray();
            current = values.FirstOrDefault();
        }

        public new ValueAnimator SetDuration(long duration)
        {
            base.SetDuration(duration);
            return this;
        }

        /// <summary>
        /// RepeatCount and RepeatMode are only stored in this stub, so the animator ends once and
        /// AnimationRepeat is never raised. Android plays it again RepeatCount more times.
        /// </summary>
        public int RepeatCount { get; set; }

        public int RepeatMode { get; set; }

        public float AnimatedFraction { get; private set; }

        /// <summary>The current value, a java.lang.Integer or java.lang.Float.</summary>
        public Java.Lang.Object AnimatedValue => Box(current);

        /// <summary>The current value as a managed number (stand-in only).</summary>
        public object CurrentValue => current;

        internal static Java.Lang.Object Box(object value)
        {
            if (value == null)
                return null;
            var className = value is int ? "java/lang/Integer" : value is float ? "java/lang/Float" : "java/lang/Object";
            JavaClass javaClass;
            try
            {
                javaClass = JavaSide.FindClass(className);
            }
            catch (TypeLoadException)
            {
                javaClass = JavaSide.DefineClass(className, "java/lang/Number");
            }
            var javaObject = JavaSide.Allocate(javaClass);
            javaObject.Value = value;
            return Java.Lang.Object.GetObject<Java.Lang.Object>(JavaSide.NewReference(javaObject, false), JniHandleOwnership.TransferLocalRef);
        }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();

        public void AddUpdateListener(IAnimatorUpdateListener listener) => updateListeners.Add(listener);

        public void RemoveUpdateListener(IAnimatorUpdateListener listener) => updateListeners.Remove(listener);

        public void RemoveAllUpdateListeners() => updateListeners.Clear();

        protected override void ApplyEnd()
        {
            if (values.Length > 0)
                current = values[values.Length - 1];
            AnimatedFraction = 1f;
            foreach (var listener in updateListeners.ToList())
                listener.OnAnimationUpdate(this);
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
            OnEndValue(current);
        }

        /// <summary>Called with the end value (ObjectAnimator sets it on its target).</summary>
        internal virtual void OnEndValue(object value)
        {
        }

        [Register("android/animation/ValueAnimator$AnimatorUpdateListener", "", "Android.Animation.ValueAnimator/IAnimatorUpdateListenerInvoker")]
        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }

    [Register("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
    public sealed class ObjectAnimator : ValueAnimator
    {
        ObjectAnimator(Java.Lang.Object target, string propertyName)
        {
            Target = target;
            PropertyName = propertyName;
        }

        public Java.Lang.Object Target { get; }

        public string PropertyName { get; }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator(target, propertyName);
            animator.SetFloatValues(values);
            return animator;
        }

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var animator = new ObjectAnimator(target, propertyName);
            animator.SetIntValues(values);
            return animator;
        }

        public new ObjectAnimator SetDuration(long duration)
        {
            base.SetDuration(duration);
            return this;
        }

        /// <summary>Sets the target's property (alpha -> Alpha, translationY -> TranslationY...).</summary>
        internal override void OnEndValue(object value)
        {
            // Android calls the target's set<Name> method on every frame and logs when no such
            // setter exists. This stub sets a public .NET property of that name once, at the end,
            // and skips a missing or read-only one silently.
            if (Target == null || string.IsNullOrEmpty(PropertyName))
                return;
            var name = char.ToUpperInvariant(PropertyName[0]) + PropertyName.Substring(1);
            var property = Target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (property != null && property.CanWrite)
                property.SetValue(Target, Convert.ChangeType(value, property.PropertyType));
        }
    }

    [Register("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
    public sealed class AnimatorSet : Animator
    {
        readonly List<Animator> children = new List<Animator>();

        public AnimatorSet()
        {
        }

        /// <summary>
        /// PlayTogether and PlaySequentially both only collect the children here, so both give the
        /// same result. Android plays sequential children one after another.
        /// </summary>
        public void PlayTogether(params Animator[] items) => children.AddRange(items);

        public void PlaySequentially(params Animator[] items) => children.AddRange(items);

        /// <summary>
        /// Android's AnimatorSet.setDuration sets every child's duration, but this stub keeps the
        /// value on the set only.
        /// </summary>
        public new AnimatorSet SetDuration(long duration)
        {
            base.SetDuration(duration);
            return this;
        }

        protected override void ApplyEnd()
        {
            foreach (var child in children)
                child.End();
        }
    }
}
