// Stand-in of android.widget checkable buttons (host stand-in, plain).
// CompoundButton, CheckBox, Switch, RadioButton, RadioGroup, CheckedTextView, ToggleButton: checked
// state and its listeners.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/Checkable", "", "Android.Widget.ICheckableInvoker")]
    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }
        void Toggle();
    }

    [Register("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract class CompoundButton : Button, ICheckable
    {
        bool isChecked;
        bool broadcasting;
        IOnCheckedChangeListener listener;

        protected CompoundButton(Context context) : this(context, null)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml && xml.Android("checked") == "true")
                isChecked = true;
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                if (broadcasting)
                    return;
                broadcasting = true;
                try
                {
                    listener?.OnCheckedChanged(this, value);
                }
                finally
                {
                    broadcasting = false;
                }
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>A click toggles the state, then the click listener runs (as Android's
        /// performClick does).</summary>
        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) => listener = l;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange
        {
            add
            {
                if (!(listener is CheckedChangeDispatcher dispatcher))
                {
                    dispatcher = new CheckedChangeDispatcher(this);
                    listener = dispatcher;
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (listener is CheckedChangeDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }

        public void SetButtonDrawable(int resId) => ButtonDrawable = resId == 0 ? null : new Android.Graphics.Drawables.ResourceDrawable(resId);

        public Android.Graphics.Drawables.Drawable ButtonDrawable { get; set; }

        [Register("android/widget/CompoundButton$OnCheckedChangeListener", "", "Android.Widget.CompoundButton/IOnCheckedChangeListenerInvoker")]
        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }

        [Register("mono/android/widget/CompoundButton_OnCheckedChangeListenerImplementor")]
        sealed class CheckedChangeDispatcher : Java.Lang.Object, IOnCheckedChangeListener
        {
            readonly CompoundButton sender;
            public EventHandler<CheckedChangeEventArgs> Handlers;

            public CheckedChangeDispatcher(CompoundButton sender)
            {
                this.sender = sender;
            }

            public void OnCheckedChanged(CompoundButton buttonView, bool isChecked) =>
                Handlers?.Invoke(sender, new CheckedChangeEventArgs(isChecked));
        }
    }

    [Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : this(context, null)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("android/widget/Switch", DoNotGenerateAcw = true)]
    public class Switch : CompoundButton
    {
        public Switch(Context context) : this(context, null)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml)
            {
                TextOn = xml.Text("textOn");
                TextOff = xml.Text("textOff");
            }
        }

        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string TextOn { get; set; }

        public string TextOff { get; set; }

        public Android.Content.Res.ColorStateList ThumbTintList { get; set; }

        public Android.Content.Res.ColorStateList TrackTintList { get; set; }
    }

    [Register("android/widget/ToggleButton", DoNotGenerateAcw = true)]
    public class ToggleButton : CompoundButton
    {
        /// <summary>
        /// Unlike Android's ToggleButton, this one keeps no TextOn or TextOff and its text does not
        /// follow the checked state; the three- and four-argument constructors are also absent.
        /// </summary>
        public ToggleButton(Context context) : this(context, null)
        {
        }

        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs, 0, 0)
        {
        }

        protected ToggleButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : this(context, null)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>A radio button only turns on when clicked.</summary>
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }

        public override bool Checked
        {
            get => base.Checked;
            set
            {
                var changed = base.Checked != value;
                base.Checked = value;
                if (changed && value && Parent is RadioGroup group)
                    group.OnChildChecked(this);
            }
        }
    }

    [Register("android/widget/RadioGroup", DoNotGenerateAcw = true)]
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : this(context, null)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Set only when a direct RadioButton child becomes checked after being added; unlike
        /// Android's RadioGroup, a button already checked when added, or android:checkedButton, is
        /// not picked up.
        /// </summary>
        public int CheckedRadioButtonId { get; private set; } = NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Check(int id)
        {
            // Android's check(-1) clears the group; here there is no such case, only a lookup by
            // id.
            var button = FindViewById<RadioButton>(id);
            if (button != null)
                button.Checked = true;
        }

        public void ClearCheck()
        {
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton button)
                    button.Checked = false;
            // Raises no CheckedChange here; Android's clearCheck reports the cleared state (-1) to
            // its listener.
            CheckedRadioButtonId = NoId;
        }

        internal void OnChildChecked(RadioButton button)
        {
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton other && other != button)
                    other.Checked = false;
            CheckedRadioButtonId = button.Id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(button.Id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    [Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
    public class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context) : this(context, null)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml && xml.Android("checked") == "true")
                Checked = true;
        }

        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A plain property here; Android's CheckedTextView also refreshes its check mark's
        /// drawable state.
        /// </summary>
        public virtual bool Checked { get; set; }

        public virtual void Toggle() => Checked = !Checked;

        public void SetCheckMarkDrawable(int resId) => CheckMarkDrawable = resId == 0 ? null : new Android.Graphics.Drawables.ResourceDrawable(resId);

        public Android.Graphics.Drawables.Drawable CheckMarkDrawable { get; set; }
    }
}
