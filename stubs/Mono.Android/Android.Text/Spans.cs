// Stand-in of android.text spanned texts, editables, input filters and text events (host stand-in, plain).
// Text with the spans set on it, no layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
        Composing = 256,
        Paragraph = 51,
        MarkMark = 17,
        MarkPoint = 18,
        PointMark = 33,
        PointPoint = 34,
    }

    [Register("android/text/Spanned", "", "Android.Text.ISpannedInvoker")]
    public interface ISpanned : ICharSequence
    {
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
    }

    [Register("android/text/Spannable", "", "Android.Text.ISpannableInvoker")]
    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
    }

    [Register("android/text/Editable", "", "Android.Text.IEditableInvoker")]
    public interface IEditable : ISpannable
    {
        IEditable Append(ICharSequence text);
        IEditable Replace(int st, int en, ICharSequence text);
        void Clear();
    }

    /// <summary>A span set on a text (stand-in only).</summary>
    public sealed class SpanEntry
    {
        internal SpanEntry(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            What = what;
            Start = start;
            End = end;
            Flags = flags;
        }

        public Java.Lang.Object What { get; }
        public int Start { get; internal set; }
        public int End { get; internal set; }
        public SpanTypes Flags { get; }
    }

    [Register("android/text/SpannableStringInternal", DoNotGenerateAcw = true)]
    public abstract class SpannableStringInternal : Java.Lang.Object, ISpannable
    {
        protected string text;
        internal readonly List<SpanEntry> spans = new List<SpanEntry>();

        protected SpannableStringInternal(string text)
        {
            this.text = text ?? string.Empty;
        }

        /// <summary>The spans in the order they were set (stand-in only).</summary>
        public IReadOnlyList<SpanEntry> Spans => spans;

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        /// <summary>
        /// The part comes back with no spans, where Android's spanned texts copy the spans lying in
        /// the range.
        /// </summary>
        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannableString(text.Substring(start, end - start));

        public override string ToString() => text;

        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public virtual void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // A bad range raises .NET's IndexOutOfRangeException in this stub, where Android
            // raises IndexOutOfBoundsException.
            if (start < 0 || end > text.Length || start > end)
                throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
            RemoveSpan(what);
            spans.Add(new SpanEntry(what, start, end, flags));
        }

        public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => ReferenceEquals(s.What, what));

        public int GetSpanStart(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.What, tag))?.Start ?? -1;

        public int GetSpanEnd(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.What, tag))?.End ?? -1;

        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => spans.FirstOrDefault(s => ReferenceEquals(s.What, tag))?.Flags ?? 0;

        /// <summary>
        /// The type argument is ignored: every span overlapping or touching the range comes back,
        /// where Android returns only spans of that type.
        /// </summary>
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) =>
            spans.Where(s => s.Start <= end && s.End >= start).Select(s => s.What).ToArray();

        /// <summary>The spans of a managed type over a range (stand-in's typed form).</summary>
        public T[] GetSpans<T>(int start, int end) where T : Java.Lang.Object =>
            spans.Where(s => s.Start <= end && s.End >= start).Select(s => s.What).OfType<T>().ToArray();
    }

    [Register("android/text/SpannableString", DoNotGenerateAcw = true)]
    public class SpannableString : SpannableStringInternal
    {
        public SpannableString(string source) : base(source)
        {
        }

        public SpannableString(ICharSequence source) : base(source?.ToString())
        {
            if (source is SpannableStringInternal spanned)
                spans.AddRange(spanned.spans.Select(s => new SpanEntry(s.What, s.Start, s.End, s.Flags)));
        }

        public static SpannableString ValueOf(ICharSequence source) => source as SpannableString ?? new SpannableString(source);
    }

    [Register("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public class SpannableStringBuilder : SpannableStringInternal, IEditable
    {
        public SpannableStringBuilder() : base(string.Empty)
        {
        }

        public SpannableStringBuilder(string text) : base(text)
        {
        }

        public SpannableStringBuilder(ICharSequence text) : base(text?.ToString())
        {
            if (text is SpannableStringInternal spanned)
                spans.AddRange(spanned.spans.Select(s => new SpanEntry(s.What, s.Start, s.End, s.Flags)));
        }

        public IEditable Append(ICharSequence text) => Replace(this.text.Length, this.text.Length, text);

        public SpannableStringBuilder Append(string text) => (SpannableStringBuilder)Append(new Java.Lang.String(text ?? string.Empty));

        /// <summary>
        /// Only positions at or after en move, by delta, and span flags are never consulted, where
        /// Android uses them to decide whether a span at the edit point grows; for example in
        /// "abcdef" a span at 2..4 and Replace(4, 4, "XY") give delta 2, so the end moves to 6 and
        /// the span grows. Input filters are not applied here either, unlike Android's builder.
        /// </summary>
        public IEditable Replace(int st, int en, ICharSequence text)
        {
            var inserted = text?.ToString() ?? string.Empty;
            var offset = st;
            this.text = this.text.Substring(0, st) + inserted + this.text.Substring(en);
            var delta = inserted.Length - (en - st);
            foreach (var span in spans)
            {
                if (span.Start >= en)
                    span.Start += delta;
                if (span.End >= en)
                    span.End += delta;
            }
            if (text is SpannableStringInternal spanned)
                spans.AddRange(spanned.spans.Select(s => new SpanEntry(s.What, s.Start + offset, s.End + offset, s.Flags)));
            return this;
        }

        public void Clear()
        {
            text = string.Empty;
            spans.Clear();
        }
    }

    [Register("android/text/InputFilter", "", "Android.Text.IInputFilterInvoker")]
    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public static class InputFilter
    {
        [Register("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
        public class LengthFilter : Java.Lang.Object, IInputFilter
        {
            public LengthFilter(int max)
            {
                Max = max;
            }

            public int Max { get; }

            public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
            {
                // Android trims keep by one when the cut would split a surrogate pair; this stub
                // cuts at exactly keep characters. For example Max 5, dest "abc" with nothing
                // replaced and source "xyz" give keep 2, so "xy" is kept.
                var keep = Max - (dest.Length() - (dend - dstart));
                if (keep <= 0)
                    return new Java.Lang.String(string.Empty);
                if (keep >= end - start)
                    return null;
                return source.SubSequenceFormatted(start, start + keep);
            }
        }

        [Register("android/text/InputFilter$AllCaps", DoNotGenerateAcw = true)]
        public class AllCaps : Java.Lang.Object, IInputFilter
        {
            public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
            {
                var text = source.ToString().Substring(start, end - start);
                return text == text.ToUpperInvariant() ? null : new Java.Lang.String(text.ToUpperInvariant());
            }
        }
    }

    [Register("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
    public interface ITextWatcher : IJavaObject
    {
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
        void AfterTextChanged(IEditable s);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagAutoCorrect = 32768,
        TextFlagNoSuggestions = 524288,
        TextFlagMultiLine = 131072,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        TextVariationPersonName = 96,
        TextVariationPostalAddress = 112,
        TextVariationUri = 16,
        NumberFlagDecimal = 8192,
        NumberFlagSigned = 4096,
        NumberVariationPassword = 16,
        DatetimeVariationDate = 16,
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;

        public enum TruncateAt
        {
            Start,
            Middle,
            End,
            Marquee,
        }
    }

    [Flags]
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63,
    }

    /// <summary>HTML to text: tags dropped, &lt;br&gt; and &lt;p&gt; as line breaks, entities
    /// decoded (no styling kept).</summary>
    [Register("android/text/Html", DoNotGenerateAcw = true)]
    public class Html : Java.Lang.Object
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        /// <summary>
        /// The flags are ignored, so compact and legacy modes give the same text, where Android's
        /// compact mode puts single line breaks between blocks.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = source ?? string.Empty;
            text = System.Text.RegularExpressions.Regex.Replace(text, @"<\s*br\s*/?\s*>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, @"<\s*/\s*p\s*>", "\n\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, @"<[^>]+>", string.Empty);
            text = System.Net.WebUtility.HtmlDecode(text).TrimEnd('\n');
            return new SpannableString(text);
        }
    }
}
