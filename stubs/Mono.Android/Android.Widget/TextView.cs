// Stand-in of android.widget.TextView, EditText, Button (host stand-in, plain): the text, hint,
// colours and listeners a text view holds; text changes are reported to its watchers as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        ICharSequence text = new Java.Lang.String(string.Empty);
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        IInputFilter[] filters = new IInputFilter[0];
        IOnEditorActionListener editorActionListener;

        public TextView(Context context) : this(context, null)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml)
            {
                var value = xml.Text("text");
                if (value != null)
                    text = new Java.Lang.String(value);
                var hint = xml.Text("hint");
                if (hint != null)
                    HintFormatted = new Java.Lang.String(hint);
                var color = xml.Android("textColor");
                if (color != null && (color.StartsWith("#") || color.StartsWith("@color/") || color.StartsWith("@android:color/")))
                {
                    try
                    {
                        CurrentTextColor = ResourceLookup.ParseColor(color);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                var size = xml.Android("textSize");
                if (size != null)
                    TextSize = Dimension(size, 14);
                var maxLength = xml.GetAttributeIntValue(XmlAttributeSet.AndroidNamespace, "maxLength", -1);
                if (maxLength >= 0)
                    filters = new IInputFilter[] { new InputFilter.LengthFilter(maxLength) };
                var lines = xml.GetAttributeIntValue(XmlAttributeSet.AndroidNamespace, "maxLines", -1);
                if (lines >= 0)
                    MaxLines = lines;
                if (xml.Android("password") == "true" || (xml.Android("inputType") ?? "").Contains("Password"))
                    TransformationMethod = PasswordTransformationMethod.Instance;
            }
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // ---------------------------------------------------------------- text

        public virtual string Text
        {
            get => TextFormatted?.ToString() ?? string.Empty;
            set => SetText(new Java.Lang.String(value ?? string.Empty), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public void SetText(string text) => Text = text;

        /// <summary>
        /// The buffer type is ignored in this stub, and only an EditText stores its text as
        /// editable. On Android, the BufferType decides whether the text is kept as spannable or
        /// editable.
        /// </summary>
        public void SetText(ICharSequence text, BufferType type) => SetTextCore(text ?? new Java.Lang.String(string.Empty));

        public void SetText(string text, BufferType type) => SetText(new Java.Lang.String(text ?? string.Empty), type);

        public void SetText(int resid) => Text = ResourceLookup.GetString(resid);

        public void SetText(char[] text, int start, int len) => Text = new string(text, start, len);

        /// <summary>
        /// Goes through a full text replacement in this stub, so watchers see start 0 and the old
        /// length replaced. On Android, append reports start at the old length, with nothing
        /// replaced and only the added count.
        /// </summary>
        public void Append(string text) => Text = Text + text;

        public int Length() => text.Length();

        /// <summary>Sets the text: the input filters run first (as for Android's setText), then
        /// the text watchers hear of the change (the whole text replaces the old one).</summary>
        protected void SetTextCore(ICharSequence value)
        {
            var old = text?.ToString() ?? string.Empty;
            ICharSequence result = value;
            if (filters.Length > 0)
            {
                foreach (var filter in filters)
                {
                    var replaced = filter.FilterFormatted(result, 0, result.Length(), new SpannableString(string.Empty), 0, 0);
                    if (replaced != null)
                        result = replaced;
                }
            }
            var newText = result.ToString();
            foreach (var watcher in watchers.ToList())
                watcher.BeforeTextChanged(text, 0, old.Length, newText.Length);
            text = this is EditText ? new SpannableStringBuilder(result) : result;
            foreach (var watcher in watchers.ToList())
                watcher.OnTextChanged(text, 0, old.Length, newText.Length);
            if (watchers.Count > 0)
            {
                var editable = text as IEditable ?? new SpannableStringBuilder(text);
                foreach (var watcher in watchers.ToList())
                    watcher.AfterTextChanged(editable);
            }
        }

        /// <summary>What the host runner's "type ID TEXT" does: focuses the view and replaces
        /// its text as typing would, through the input filters and the text watchers (stand-in
        /// only).</summary>
        public void TypeText(string value)
        {
            RequestFocus();
            SetTextCore(new Java.Lang.String(value ?? string.Empty));
        }

        public string Hint
        {
            get => HintFormatted?.ToString();
            set => HintFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public ICharSequence HintFormatted { get; set; }

        public void SetHint(int resid) => Hint = ResourceLookup.GetString(resid);

        public string Error
        {
            get => ErrorFormatted?.ToString();
            set => ErrorFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public ICharSequence ErrorFormatted { get; set; }

        /// <summary>
        /// The icon is ignored in this stub and only the message is kept, unlike Android, which
        /// shows the icon with the error.
        /// </summary>
        public void SetError(string error, Drawable icon) => Error = error;

        // ---------------------------------------------------------------- watchers and events

        public void AddTextChangedListener(ITextWatcher watcher)
        {
            if (watcher != null)
                watchers.Add(watcher);
        }

        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        TextWatcherDispatcher Dispatcher
        {
            get
            {
                var dispatcher = watchers.OfType<TextWatcherDispatcher>().FirstOrDefault();
                if (dispatcher == null)
                {
                    dispatcher = new TextWatcherDispatcher(this);
                    watchers.Add(dispatcher);
                }
                return dispatcher;
            }
        }

        public event EventHandler<TextChangedEventArgs> TextChanged
        {
            add => Dispatcher.Changed += value;
            remove => Dispatcher.Changed -= value;
        }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged
        {
            add => Dispatcher.After += value;
            remove => Dispatcher.After -= value;
        }

        [Register("mono/android/text/TextWatcherImplementor")]
        sealed class TextWatcherDispatcher : Java.Lang.Object, ITextWatcher
        {
            readonly TextView sender;
            public EventHandler<TextChangedEventArgs> Changed;
            public EventHandler<AfterTextChangedEventArgs> After;

            public TextWatcherDispatcher(TextView sender)
            {
                this.sender = sender;
            }

            public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
            {
            }

            public void OnTextChanged(ICharSequence s, int start, int before, int count) =>
                Changed?.Invoke(sender, new TextChangedEventArgs(s, start, before, count));

            public void AfterTextChanged(IEditable s) => After?.Invoke(sender, new AfterTextChangedEventArgs(s));
        }

        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        public event EventHandler<EditorActionEventArgs> EditorAction
        {
            add
            {
                if (!(editorActionListener is EditorActionDispatcher dispatcher))
                {
                    dispatcher = new EditorActionDispatcher(this);
                    editorActionListener = dispatcher;
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (editorActionListener is EditorActionDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        /// <summary>The keyboard's action key (the host's "done"/"search"): calls the editor
        /// action listener; true when it handled the action.</summary>
        public bool OnEditorAction(Android.Views.InputMethods.ImeAction actionCode) =>
            editorActionListener?.OnEditorAction(this, actionCode, null) ?? false;

        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }

        [Register("android/widget/TextView$OnEditorActionListener", "", "Android.Widget.TextView/IOnEditorActionListenerInvoker")]
        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        [Register("mono/android/widget/TextView_OnEditorActionListenerImplementor")]
        sealed class EditorActionDispatcher : Java.Lang.Object, IOnEditorActionListener
        {
            readonly TextView sender;
            public EventHandler<EditorActionEventArgs> Handlers;

            public EditorActionDispatcher(TextView sender)
            {
                this.sender = sender;
            }

            public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                var args = new EditorActionEventArgs(true, actionId, e);
                Handlers?.Invoke(sender, args);
                return args.Handled;
            }
        }

        // ---------------------------------------------------------------- filters and input

        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? new IInputFilter[0];

        public IInputFilter[] GetFilters() => filters;

        public InputTypes InputType { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        public ITransformationMethod TransformationMethod { get; set; }

        public Android.Text.Method.IKeyListener KeyListener { get; set; }

        public bool LinksClickable { get; set; } = true;

        /// <summary>The ClickableSpans of the text, in order (stand-in only: the host taps them).</summary>
        public IReadOnlyList<Android.Text.Style.ClickableSpan> ClickableSpans =>
            text is SpannableStringInternal spanned
                ? spanned.Spans.OrderBy(s => s.Start).Select(s => s.What).OfType<Android.Text.Style.ClickableSpan>().ToList()
                : new List<Android.Text.Style.ClickableSpan>();

        // ---------------------------------------------------------------- looks

        public int CurrentTextColor { get; private set; } = unchecked((int)0xff000000);

        public Android.Content.Res.ColorStateList TextColors { get; private set; }

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
            TextColors = null;
        }

        public void SetTextColor(Android.Content.Res.ColorStateList colors)
        {
            TextColors = colors;
            if (colors != null)
                CurrentTextColor = colors.DefaultColor;
        }

        public void SetHintTextColor(Color color) => CurrentHintTextColor = color;

        public int CurrentHintTextColor { get; private set; }

        public void SetLinkTextColor(Color color) => LinkTextColor = color;

        public int LinkTextColor { get; private set; }

        /// <summary>
        /// The setter here stores the value unconverted, while SetTextSize stores pixels. On
        /// Android, the setter takes scaled pixels and the getter always returns pixels.
        /// </summary>
        public float TextSize { get; set; } = 14f;

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, DisplayMetrics.Host);

        public Typeface Typeface { get; set; }

        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

        public void SetTypeface(Typeface tf) => Typeface = tf;

        public GravityFlags Gravity { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public PaintFlags PaintFlags { get; set; }

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public int MaxLines { get; set; } = int.MaxValue;

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        /// <summary>
        /// Only MaxLines is set in this stub, unlike Android's setLines, which sets both the
        /// minimum and maximum lines to the count.
        /// </summary>
        public void SetLines(int lines) => MaxLines = lines;

        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;

        public void SetSingleLine() => SetSingleLine(true);

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public bool AllCaps { get; private set; }

        /// <summary>
        /// Does nothing in this stub, unlike Android, which sets the extra and multiplied line
        /// spacing.
        /// </summary>
        public void SetLineSpacing(float add, float mult)
        {
        }

        public bool IncludeFontPadding { get; set; } = true;

        /// <summary>The text appearance style last set (stand-in only).</summary>
        public int TextAppearance { get; private set; }

        /// <summary>
        /// Only the resource id is recorded in this stub, unlike Android, which applies the style's
        /// colour, size and typeface to the view.
        /// </summary>
        public void SetTextAppearance(int resId) => TextAppearance = resId;

        public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;

        public int CompoundDrawablePadding { get; set; }

        public Drawable[] GetCompoundDrawables() => compoundDrawables.ToArray();

        readonly Drawable[] compoundDrawables = new Drawable[4];

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            Drawable Of(int id) => id == 0 ? null : new ResourceDrawable(id);
            SetCompoundDrawablesWithIntrinsicBounds(Of(left), Of(top), Of(right), Of(bottom));
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            compoundDrawables[0] = left;
            compoundDrawables[1] = top;
            compoundDrawables[2] = right;
            compoundDrawables[3] = bottom;
        }

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) =>
            SetCompoundDrawablesWithIntrinsicBounds(left, top, right, bottom);

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) =>
            SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) =>
            SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);

        public enum BufferType
        {
            Normal,
            Spannable,
            Editable,
        }
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText(Context context) : this(context, null)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            Clickable = true;
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IEditable EditableText => TextFormatted as IEditable ?? new SpannableStringBuilder(TextFormatted);

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public void SetSelection(int index) => SetSelection(index, index);

        /// <summary>
        /// Any indices are stored in this stub, unlike Android, which throws
        /// IndexOutOfBoundsException when a selection bound lies outside the text.
        /// </summary>
        public void SetSelection(int start, int stop)
        {
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, Length());
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button(Context context) : this(context, null)
        {
        }

        public Button(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
            Focusable = true;
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
