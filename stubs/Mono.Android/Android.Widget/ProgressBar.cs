// Stand-in of android.widget ProgressBar, SeekBar, DatePicker, Toast (host stand-in, plain).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public class ProgressBar : View
    {
        int progress;

        public ProgressBar(Context context) : this(context, null)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml)
            {
                // Only max, progress and indeterminate are read here, and progress is stored
                // without clamping, unlike Android, which also reads android:min and clamps the
                // progress through setProgress.
                Max = xml.GetAttributeIntValue(XmlAttributeSet.AndroidNamespace, "max", 100);
                progress = xml.GetAttributeIntValue(XmlAttributeSet.AndroidNamespace, "progress", 0);
                Indeterminate = xml.Android("indeterminate") == "true";
            }
        }

        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Setting Max here leaves the current progress as it is, unlike Android's setMax, which
        /// lowers the progress to the new maximum.
        /// </summary>
        public int Max { get; set; } = 100;

        public int Min { get; set; }

        public virtual int Progress
        {
            get => progress;
            set
            {
                var clamped = Math.Max(Min, Math.Min(Max, value));
                if (clamped == progress)
                    return;
                progress = clamped;
                OnProgressRefresh(clamped, false);
            }
        }

        /// <summary>
        /// The animate flag is ignored in this stub, and the value is set at once, unlike Android,
        /// which may animate the change.
        /// </summary>
        public void SetProgress(int progress, bool animate) => Progress = progress;

        public int SecondaryProgress { get; set; }

        public bool Indeterminate { get; set; }

        public Android.Content.Res.ColorStateList ProgressTintList { get; set; }

        public Android.Graphics.Drawables.Drawable ProgressDrawable { get; set; }

        public void IncrementProgressBy(int diff) => Progress += diff;

        internal virtual void OnProgressRefresh(int value, bool fromUser)
        {
        }
    }

    [Register("android/widget/AbsSeekBar", DoNotGenerateAcw = true)]
    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Android.Graphics.Drawables.Drawable Thumb { get; set; }
    }

    [Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public class SeekBar : AbsSeekBar
    {
        bool fromUser;

        public SeekBar(Context context) : this(context, null)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        IOnSeekBarChangeListener listener;

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => listener = l;

        internal override void OnProgressRefresh(int value, bool user)
        {
            listener?.OnProgressChanged(this, value, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, fromUser));
        }

        /// <summary>The user drags the thumb to a value (stand-in only: the host's input).</summary>
        public void SlideTo(int value)
        {
            listener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            fromUser = true;
            try
            {
                Progress = value;
            }
            finally
            {
                fromUser = false;
            }
            listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        [Register("android/widget/SeekBar$OnSeekBarChangeListener", "", "Android.Widget.SeekBar/IOnSeekBarChangeListenerInvoker")]
        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }

        public class StartTrackingTouchEventArgs : EventArgs
        {
            public StartTrackingTouchEventArgs(SeekBar seekBar)
            {
                SeekBar = seekBar;
            }

            public SeekBar SeekBar { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar)
            {
                SeekBar = seekBar;
            }

            public SeekBar SeekBar { get; }
        }
    }

    /// <summary>A date picker: the date and the allowed range (milliseconds since 1970 UTC). As a
    /// phone's picker in text input mode, it holds a field ("Date", dd/MM/yyyy) where a date within
    /// the range can be typed.</summary>
    [Register("android/widget/DatePicker", DoNotGenerateAcw = true)]
    public class DatePicker : FrameLayout
    {
        readonly EditText input;

        public DatePicker(Context context) : this(context, null)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            input = new EditText(context) { Hint = "Date" };
            input.Text = DateTime.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            input.TextChanged += (sender, e) =>
            {
                if (System.DateTime.TryParseExact(input.Text, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var typed)
                    && new DateTimeOffset(typed, TimeSpan.Zero).ToUnixTimeMilliseconds() is var millis && millis >= MinDate && millis <= MaxDate)
                    UpdateDate(typed.Year, typed.Month - 1, typed.Day);
            };
            AddView(input);
        }

        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DateTime DateTime
        {
            get => new DateTime(Year, Month + 1, DayOfMonth);
            set => UpdateDate(value.Year, value.Month - 1, value.Day);
        }

        public int Year { get; private set; } = DateTime.Today.Year;

        /// <summary>Zero-based month, as Android's.</summary>
        public int Month { get; private set; } = DateTime.Today.Month - 1;

        public int DayOfMonth { get; private set; } = DateTime.Today.Day;

        public long MinDate { get; set; } = new DateTimeOffset(1900, 1, 1, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();

        public long MaxDate { get; set; } = new DateTimeOffset(2100, 12, 31, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();

        public event EventHandler<DateChangedEventArgs> DateChanged;

        /// <summary>As java.util.Calendar does, a month or day past its range rolls over (month 12
        /// is January of the next year).</summary>
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            // Any date is kept in this stub and DateChanged is raised on every call, even when the
            // date is unchanged. Android instead clamps the date to MinDate and MaxDate and skips
            // the update when the date is the same.
            var date = new System.DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1);
            year = date.Year;
            month = date.Month - 1;
            dayOfMonth = date.Day;
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
            var text = DateTime.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            if (input != null && input.Text != text)
                input.Text = text;
            DateChanged?.Invoke(this, new DateChangedEventArgs(year, month, dayOfMonth));
        }

        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A toast: Show records it in <see cref="Shown"/> and hands its text to the host
    /// (ActivityHost.Current.ShowMessage), which prints it.</summary>
    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        Toast(Context context, string text, ToastLength duration)
        {
            Context = context;
            Text = text;
            Duration = duration;
        }

        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);

        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => new Toast(context, text?.ToString(), duration);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context, ResourceLookup.GetString(resId), duration);

        public void SetText(string text) => Text = text;

        public void Show()
        {
            lock (shown)
                shown.Add(this);
            Android.App.ActivityHost.Current.ShowMessage(Context, Text);
        }

        /// <summary>
        /// Does nothing in this stub, unlike Android, which hides a showing toast or drops one not
        /// yet shown.
        /// </summary>
        public void Cancel()
        {
        }

        static readonly List<Toast> shown = new List<Toast>();

        /// <summary>Toasts shown so far (stand-in only).</summary>
        public static IReadOnlyList<Toast> Shown
        {
            get
            {
                lock (shown)
                    return shown.ToArray();
            }
        }
    }
}
